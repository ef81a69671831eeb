/*
 * Request that posts a guild chat message to GuildChatPut.do and keeps the parsed
 * SimJsonGuildChatPut. Assigning guildId or message marks that field, and setupField_ sends only
 * the marked ones. Deserialize parses the reply into jsonResult. cmdDummyServer fills jsonResult
 * from SimSeqDummyServerGuildChatPut instead. The GetRes methods read jsonResult and fall back
 * when it is null.
 */
using Simulation;

namespace Simulation
{
public class SimSeqHttpRequestGuildChatPut : SimSeqHttpRequestBase
{
	//--------------------------------
	// request
	//--------------------------------
	private int __guildId;
	public int guildId
	{
		get
		{
			return __guildId;
		}
		set
		{
			__guildId = value;
			// The flag, not the value, decides whether the field is sent, so assigning 0 still
			// sends guildId=0.
			__guildId__set = true;
		}
	}
	private bool __guildId__set;
	private string __message;
	public string message
	{
		get
		{
			return __message;
		}
		set
		{
			__message = value;
			__message__set = true;
		}
	}
	private bool __message__set;

	//--------------------------------
	// response
	//--------------------------------
	private SimJsonGuildChatPut __jsonResult;
	public SimJsonGuildChatPut jsonResult
	{
		get
		{
			return __jsonResult;
		}
	}

	private DRAROTEC.SysCommandRequest request_;

	public SimSeqHttpRequestGuildChatPut()
	{
	}

	protected override string url{ get{ return "/socialsv/game/guild/GuildChatPut.do"; }}
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if( __guildId__set )
			httpRequest.AddField( "guildId", __guildId.ToString() );
		// A message assigned null still counts as set. Calling ToString on it then throws a
		// NullReferenceException.
		if( __message__set )
			httpRequest.AddField( "message", __message.ToString() );
	}
	protected override object Deserialize( string __jsonText )
	{
		DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		DRAROTEC.SysJsonData client_wait = __jsonData.Find( "client_wait" );
		// client_wait is stored in a static field, so the latest reply's value is shared across
		// requests.
		if( client_wait != null )
			SimSeqHttpRequestManager.client_wait = client_wait.intValue;
		__jsonResult = SimJsonGuildChatPutSerializer.DeserializeJsonData( __jsonData );
		return __jsonResult;
	}

	protected override void cmdDummyServer()
	{
		switch( phase )
		{
		case 0:
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGuildChatPut( this ) ) );
			// Advancing phase makes the next call take case 1, which reads the dummy server's
			// result.
			phase++;
			break;
		case 1:
			// as gives null if the result has another type, and the GetRes methods then return
			// their fallbacks.
			__jsonResult = lastRequest.result as SimJsonGuildChatPut;
			Done( __jsonResult );
			break;
		}
	}

	protected override int GetResCode()
	{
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
