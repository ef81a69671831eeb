/*
 * Request sequence for the home endpoint. The optional potato value is sent as a form field only
 * after its setter has run; otherwise setupField_ adds nothing. Deserialize parses the reply,
 * copies any client_wait value into the static SimSeqHttpRequestManager.client_wait and stores the
 * mapped SimJsonHome. In simulation, cmdDummyServer runs SimSeqDummyServerHome over two phases
 * instead. The code, message and status getters read that stored result and return -1, an empty
 * string and -1 before it exists.
 */
using System;


using Simulation;
using DRAROTEC;

namespace Simulation
{
    public class SimSeqHttpRequestHome : SimSeqHttpRequestBase
    {
        string __potato;
        public string potato { 
            get{ return __potato; }
            // Any assignment sets the flag, and nothing in the class clears it, so every later
            // setupField_ call on this object sends the field.
            set { __potato = value; __potato__set = true; }
        }
        bool __potato__set = false;

        SimJsonHome __jsonResult = null;
        public SimJsonHome jsonResult { get { return __jsonResult; } }

        // common >>>
        protected override string url { get { return "/socialsv/game/Home.do"; } }

        protected override void setupField_( SysHttpRequest httpRequest )
        {
            if( __potato__set ) { httpRequest.AddField( "potato", __potato.ToString() ); }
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
            __jsonResult = SimJsonHomeSerializer.DeserializeJsonData( jsonData ); 
            return jsonResult;
        }

        // Sim >>>
        SysCommandRequest request_;

        protected override void cmdDummyServer()
        {
            switch( phase )
            {
                case 0:
                    // Phase 0 starts the dummy server and waits on it; phase 1 reads its result on
                    // a later pass.
                    WaitSequence( setupDummyServer_( new SimSeqDummyServerHome( this ) ) );
                    phase ++;
                    break;

                case 1:
                    // A result of another type becomes null here, which the getters below report
                    // as -1.
                    __jsonResult = lastRequest.result as SimJsonHome;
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
