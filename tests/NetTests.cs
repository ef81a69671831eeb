using DalreNor;
using Dorbetor.BranetoDef;
using Xunit;

namespace Game.Tests
{
	/// Multiplayer over the native library's stand-in (stubs/braneto), where no peer answers.
	public class NetTests
	{
		[Fact]
		public void MatchingWithNoPeerEndsInError()
		{
			Context.useMatchSrv = true;
			Context.matchAddr = "127.0.0.1";
			var client = new Client();
			Assert.True(client.Initialize());
			Assert.Equal(Client.Phase.Connect, client.Dispatch());
			Assert.Equal(Client.Phase.Error, client.Dispatch());
			Assert.Equal(SPE_ERRCODE.SPE_ERR_IN_LOWER_LAYER, client.LastError);
			Assert.False(client.IsJoinedDistributor);
			client.Dispose();
		}
	}
}
