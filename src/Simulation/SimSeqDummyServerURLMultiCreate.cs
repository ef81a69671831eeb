/*
 * Simulates URL multiplay creation by finishing with a response whose res and stat stay 0 and
 * whose mid, message and LINE fields are fixed values.
 */
namespace Simulation
{
    public class SimSeqDummyServerURLMultiCreate : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestURLMultiCreate request_ = null;
        
        public SimSeqDummyServerURLMultiCreate(SimSeqHttpRequestURLMultiCreate request)
        {
            this.request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonURLMultiCreate jsonRes = new SimJsonURLMultiCreate();
            jsonRes.mid = "1234567";
            jsonRes.message = "URLマルチで遊ぼう！\nhttp://demo-stg.example/multi.html?mid=1234567";
            jsonRes.line = true;
            jsonRes.line_url = "http://line.me/R/msg/text/?" + UnityEngine.WWW.EscapeURL("HTTP経由でLINEを開く\nhttp://www.yahoo.co.jp/");
            
            Done(jsonRes);
        }
    }
}
