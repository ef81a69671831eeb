using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DRAROTEC;
using Simulation;
using UnityEngine;
using Xunit;

// The server's replies through the game's own serializers: read from JSON text, written back and
// read again (nested objects are written back as objects).
// The engine host is shared state: tests that run frames belong to the one collection.
[Collection("EngineHost")]
public class SimDataTests
{
	[Fact]
	public void HomeReplyKeepsNestedObjectsAcrossWriteBack()
	{
		var home = SimJsonHomeSerializer.Deserialize(
			"{\"res\":0,\"systemInfo\":{\"realTime\":1700000000123,\"sp_delegation\":true,\"sp_frequency\":500,\"sp_threshold\":3000,\"sp_range\":4}," +
			"\"userParam\":{\"name\":\"Hunter\",\"level\":12},\"friendList\":[{\"userId\":9,\"name\":\"Ann\"}],\"tickers\":[\"a\",\"b\"]," +
			"\"rankingReward\":{\"rank\":2,\"rankReward\":[{\"itemId\":5,\"num\":3}]}}");
		Assert.Equal(500, home.systemInfo.sp_frequency);

		var again = SimJsonHomeSerializer.Deserialize(SimJsonHomeSerializer.Serialize(home));
		Assert.Equal(1700000000123L, again.systemInfo.realTime);
		Assert.True(again.systemInfo.sp_delegation);
		Assert.Equal("Hunter", again.userParam.name);
		Assert.Equal(12, again.userParam.level);
		Assert.Equal("Ann", Assert.Single(again.friendList).name);
		Assert.Equal(new[] { "a", "b" }, again.tickers);
		Assert.Equal(3, Assert.Single(again.rankingReward.rankReward).num);
	}

	[Fact]
	public void MissingRequiredKeyAndUnknownKeyAreLoggedButNotFatal()
	{
		SysJsonUtil.InitErrorLog();
		var login = SimJsonLoginSerializer.Deserialize("{\"res\":0,\"assetVersion\":\"v1\",\"extra\":1}");
		Assert.True(SysJsonUtil.IsError());
		Assert.False(SysJsonUtil.IsFatalError());
		Assert.Contains("SimJsonLogin.account", SysJsonUtil.GetErrorLog());
		Assert.Contains("extra", SysJsonUtil.GetErrorLog());
		Assert.Equal(string.Empty, login.account);
	}

	[Fact]
	public void BrokenTextIsFatalAndLeavesDefaults()
	{
		SysJsonUtil.InitErrorLog();
		var login = SimJsonLoginSerializer.Deserialize("{\"res\":-3,");
		Assert.True(SysJsonUtil.IsFatalError());
		Assert.Equal(0, login.res);
	}
	// A request of the game goes to the server (a listener of the test's own on this machine); the
	// result code 218 ends the request like a success but without a dialog, and the caller sees
	// the code (resCode) and isSuccess false.
	[Fact]
	public void ServerCode218EndsTheRequestWithoutDialog()
	{
		EngineHost.Reset();
		var managers = new GameObject("Managers");
		managers.AddComponent<SysCommandManager>();
		managers.AddComponent<SimSeqHttpRequestManager>();
		managers.AddComponent<SimParamManager>();
		managers.AddComponent<SimLoading>();
		managers.AddComponent<SysThreadPool>();
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		using var server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		string path = null;
		Task.Run(() =>
		{
			var context = server.GetContext();
			path = context.Request.Url.AbsolutePath;
			byte[] body = Encoding.UTF8.GetBytes("{\"res\":218,\"msg\":\"closed\",\"stat\":0}");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		});

		var req = new SimSeqHttpRequestOrbIsNewOff() { simServer = "http://127.0.0.1:" + port };
		for (int i = 0; i < 3000 && !req.request.isDone; i++)
		{
			EngineHost.RunFrame();
			Thread.Sleep(1);
		}
		Assert.True(req.request.isDone);
		Assert.Equal("/socialsv/game/equip/OrbIsNewOff.do", path);
		Assert.Equal(218, req.resCode);
		Assert.False(req.isSuccess);
	}
}
