/*
 * Request sequence for the guild shop list endpoint; it sends no extra form fields. On a real
 * reply, Deserialize parses the text, copies any client_wait value into the shared static
 * SimSeqHttpRequestManager.client_wait and stores the mapped SimJsonGuildShopList. In simulation,
 * cmdDummyServer instead runs SimSeqDummyServerGuildShopList over two phases and takes its result.
 * The code, message and status getters read the stored result and return -1, an empty string and
 * -1 before a result exists.
 */
using System;


using Simulation;
using DRAROTEC;

namespace Simulation
{
    public class SimSeqHttpRequestGuildShopList : SimSeqHttpRequestBase
    {
        SimJsonGuildShopList __jsonResult = null;
        public SimJsonGuildShopList jsonResult { get { return __jsonResult; } }

        // common >>>
        protected override string url { get { return "/socialsv/guild/GuildShopList.do"; } }

        protected override void setupField_( SysHttpRequest httpRequest )
        {
        }

        protected override object Deserialize( string __jsonText )
        {
            var jsonData = SysJsonData.CreateFromJsonText( __jsonText );
            // SimSeqHttpRequestManager.client_wait を設定
            SysJsonData res = jsonData.Find( "client_wait" );
            if( res != null )
            {
                SimSeqHttpRequestManager.client_wait = res.intValue;
            }
            __jsonResult = SimJsonGuildShopListSerializer.DeserializeJsonData( jsonData ); 
            return jsonResult;
        }

        // Sim >>>
        SysCommandRequest request_;

        protected override void cmdDummyServer()
        {
            switch( phase )
            {
                case 0:
                    // Phase 0 starts the dummy server and waits on it; phase 1 picks up the result
                    // on a later pass.
                    WaitSequence( setupDummyServer_( new SimSeqDummyServerGuildShopList( this ) ) );
                    phase ++;
                    break;

                case 1:
                    // The as-cast gives null if the result is not a SimJsonGuildShopList, and the
                    // getters then report -1.
                    __jsonResult = lastRequest.result as SimJsonGuildShopList;
                    Done( __jsonResult );
                    break;
            }
        }

        protected override Int32 GetResCode()
        {
            if ( __jsonResult == null ) { return -1; }
            return __jsonResult.res;
        }

        protected override String GetErrorMessage()
        {
            if ( __jsonResult == null ) { return String.Empty; }
            return __jsonResult.msg;
        }

        protected override Int32 GetResStatus()
        {
            if ( __jsonResult == null ) { return -1; }
            return __jsonResult.stat;
        }
    }
}
