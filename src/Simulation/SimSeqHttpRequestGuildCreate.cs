/*
 * Request that creates a guild through GuildCreate.do and holds the parsed SimJsonGuildCreate.
 * name, guildType, comment and guildOfferType each set a flag when assigned, and setupField_ adds
 * only flagged fields. Deserialize reads the server reply into jsonResult. cmdDummyServer gets the
 * result from SimSeqDummyServerGuildCreate in two phases. GetResCode, GetErrorMessage and
 * GetResStatus report from jsonResult, with fallbacks before any result exists.
 */
using Simulation;

namespace Simulation
{
public class SimSeqHttpRequestGuildCreate : SimSeqHttpRequestBase
{
	//--------------------------------
	// request
	//--------------------------------
	private string __name;
	public string name
	{
		get
		{
			return __name;
		}
		set
		{
			__name = value;
			// Setting marks the field as sent even for null, empty or 0. A field never assigned is
			// left out of the request.
			__name__set = true;
		}
	}
	private bool __name__set;
	private int __guildType;
	public int guildType
	{
		get
		{
			return __guildType;
		}
		set
		{
			__guildType = value;
			__guildType__set = true;
		}
	}
	private bool __guildType__set;
	private string __comment;
	public string comment
	{
		get
		{
			return __comment;
		}
		set
		{
			__comment = value;
			__comment__set = true;
		}
	}
	private bool __comment__set;
	private int __guildOfferType;
	public int guildOfferType
	{
		get
		{
			return __guildOfferType;
		}
		set
		{
			__guildOfferType = value;
			__guildOfferType__set = true;
		}
	}
	private bool __guildOfferType__set;

	//--------------------------------
	// response
	//--------------------------------
	private SimJsonGuildCreate __jsonResult;
	public SimJsonGuildCreate jsonResult
	{
		get
		{
			return __jsonResult;
		}
	}

	private DRAROTEC.SysCommandRequest request_;

	public SimSeqHttpRequestGuildCreate()
	{
	}

	protected override string url{ get{ return "/socialsv/game/guild/GuildCreate.do"; }}
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if( __name__set )
			httpRequest.AddField( "name", __name.ToString() );
		// Each int field is sent as its decimal text; for example, guildType 2 becomes "2".
		if( __guildType__set )
			httpRequest.AddField( "guildType", __guildType.ToString() );
		// A comment assigned null is still flagged. ToString on it then throws a
		// NullReferenceException.
		if( __comment__set )
			httpRequest.AddField( "comment", __comment.ToString() );
		if( __guildOfferType__set )
			httpRequest.AddField( "guildOfferType", __guildOfferType.ToString() );
	}
	protected override object Deserialize( string __jsonText )
	{
		DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		DRAROTEC.SysJsonData client_wait = __jsonData.Find( "client_wait" );
		// client_wait is looked up before the result is mapped. It is written to a static field on
		// SimSeqHttpRequestManager, so every request sees the last value.
		if( client_wait != null )
			SimSeqHttpRequestManager.client_wait = client_wait.intValue;
		__jsonResult = SimJsonGuildCreateSerializer.DeserializeJsonData( __jsonData );
		return __jsonResult;
	}

	protected override void cmdDummyServer()
	{
		switch( phase )
		{
		case 0:
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGuildCreate( this ) ) );
			// phase moves to 1 so that a later call collects the dummy server result instead of
			// starting another one.
			phase++;
			break;
		case 1:
			// If the result is not a SimJsonGuildCreate, as yields null and Done receives null.
			__jsonResult = lastRequest.result as SimJsonGuildCreate;
			Done( __jsonResult );
			break;
		}
	}

	protected override int GetResCode()
	{
		// Without a parsed result, the code and status both read -1 and the message is empty.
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
