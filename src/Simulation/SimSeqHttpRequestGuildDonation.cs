/*
 * Request that donates to a guild through GuildDonation.do and holds the parsed
 * SimJsonGuildDonation. guildId and donation are sent only if assigned, tracked by their flags.
 * Deserialize copies any client_wait into the static SimSeqHttpRequestManager.client_wait, then
 * fills jsonResult. cmdDummyServer runs SimSeqDummyServerGuildDonation and adopts its result.
 */
using Simulation;

namespace Simulation
{
public class SimSeqHttpRequestGuildDonation : SimSeqHttpRequestBase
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
			__guildId__set = true;
		}
	}
	private bool __guildId__set;
	private int __donation;
	public int donation
	{
		get
		{
			return __donation;
		}
		set
		{
			__donation = value;
			// Setting the flag here means donation 0 is still sent as "0". Leaving it unset drops
			// the field.
			__donation__set = true;
		}
	}
	private bool __donation__set;

	//--------------------------------
	// response
	//--------------------------------
	private SimJsonGuildDonation __jsonResult;
	public SimJsonGuildDonation jsonResult
	{
		get
		{
			return __jsonResult;
		}
	}

	private DRAROTEC.SysCommandRequest request_;

	public SimSeqHttpRequestGuildDonation()
	{
	}

	protected override string url{ get{ return "/socialsv/game/guild/GuildDonation.do"; }}
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if( __guildId__set )
			httpRequest.AddField( "guildId", __guildId.ToString() );
		if( __donation__set )
			httpRequest.AddField( "donation", __donation.ToString() );
	}
	protected override object Deserialize( string __jsonText )
	{
		DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		DRAROTEC.SysJsonData client_wait = __jsonData.Find( "client_wait" );
		// The value becomes shared state for all requests, not just this one.
		if( client_wait != null )
			SimSeqHttpRequestManager.client_wait = client_wait.intValue;
		__jsonResult = SimJsonGuildDonationSerializer.DeserializeJsonData( __jsonData );
		return __jsonResult;
	}

	protected override void cmdDummyServer()
	{
		switch( phase )
		{
		case 0:
			// Phase 0 queues the fake server and moves to phase 1, which collects its result on a
			// later call.
			WaitSequence( setupDummyServer_( new SimSeqDummyServerGuildDonation( this ) ) );
			phase++;
			break;
		case 1:
			// as yields null for a result of another type. GetResCode and GetResStatus then return
			// -1, and GetErrorMessage returns an empty string.
			__jsonResult = lastRequest.result as SimJsonGuildDonation;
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
