/*
 * Request that sends a guild deny to GuildDeny.do and keeps the parsed SimJsonGuildDeny. fid and
 * friendList are flagged when assigned, and setupField_ sends only flagged fields. Deserialize
 * stores any client_wait in the shared SimSeqHttpRequestManager.client_wait before filling
 * jsonResult. cmdDummyServer takes the result from SimSeqDummyServerGuildDeny instead.
 */
using Simulation;

namespace Simulation
{
public class SimSeqHttpRequestGuildDeny : SimSeqHttpRequestBase
{
	//--------------------------------
	// request
	//--------------------------------
	private int __fid;
	public int fid
	{
		get
		{
			return __fid;
		}
		set
		{
			__fid = value;
			// Only assignment sets the flag, so an unassigned fid is omitted while fid = 0 is sent
			// as "0".
			__fid__set = true;
		}
	}
	private bool __fid__set;
	private string __friendList;
	public string friendList
	{
		get
		{
			return __friendList;
		}
		set
		{
			__friendList = value;
			__friendList__set = true;
		}
	}
	private bool __friendList__set;

	//--------------------------------
	// response
	//--------------------------------
	private SimJsonGuildDeny __jsonResult;
	public SimJsonGuildDeny jsonResult
	{
		get
		{
			return __jsonResult;
		}
	}

	private DRAROTEC.SysCommandRequest request_;

	public SimSeqHttpRequestGuildDeny()
	{
	}

	protected override string url{ get{ return "/socialsv/game/guild/GuildDeny.do"; }}
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if( __fid__set )
			httpRequest.AddField( "fid", __fid.ToString() );
		// A friendList assigned null is still flagged, and ToString on it then throws a
		// NullReferenceException.
		if( __friendList__set )
			httpRequest.AddField( "friendList", __friendList.ToString() );
	}
	protected override object Deserialize( string __jsonText )
	{
		DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		DRAROTEC.SysJsonData client_wait = __jsonData.Find( "client_wait" );
		if( client_wait != null )
			SimSeqHttpRequestManager.client_wait = client_wait.intValue;
		__jsonResult = SimJsonGuildDenySerializer.DeserializeJsonData( __jsonData );
		return __jsonResult;
	}

	protected override void cmdDummyServer()
	{
		switch( phase )
		{
		case 0:
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGuildDeny( this ) ) );
			// After the dummy server is queued, phase 1 on the next call reads lastRequest.result.
			phase++;
			break;
		case 1:
			__jsonResult = lastRequest.result as SimJsonGuildDeny;
			Done( __jsonResult );
			break;
		}
	}

	protected override int GetResCode()
	{
		// These return -1, -1 and an empty message until a result is parsed, or when the as cast
		// gave null.
		if( __jsonResult == null )
			return -1;
		return __jsonResult.res;
	}
	protected override string GetErrorMessage()
	{
		if( __jsonResult == null )
			return string.Empty;
		return __jsonResult.msg;
	}
	protected override int GetResStatus()
	{
		if( __jsonResult == null )
			return -1;
		return __jsonResult.stat;
	}
}
}
