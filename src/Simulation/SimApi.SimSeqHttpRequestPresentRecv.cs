/*
 * Wraps the present receive call for the request base class. url gives the server path,
 * setupField_ sends the id field, and Deserialize turns JSON text into a SimJsonPresentRecv held
 * in jsonResult. Deserialize also copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait. With a dummy server, cmdDummyServer runs in two phases: it
 * starts a SimSeqDummyServerPresentRecv and waits, then takes the result. The three Get methods
 * read res, msg and stat from jsonResult.
 */
using System;
using DRAROTEC;


/**
 * プレゼント受取
 */
namespace Simulation
{
    public class SimSeqHttpRequestPresentRecv : SimSeqHttpRequestBase
    {
        public SimSeqHttpRequestPresentRecv()
        {
        }
        
        public long id
        {
            get { return __id; }
            // Setting marks id as assigned, so an id of 0 is still sent once set, while an unset
            // id is left out.
            set { __id = value; __id__set = true; }
        }
        private long __id;
        private bool __id__set;
        private SimJsonPresentRecv __jsonResult;
        private SysCommandRequest request_;
        
        /**
         * 結果JSON
         */
        public SimJsonPresentRecv jsonResult
        {
            get { return  __jsonResult; }
        }

        /**
         * URL
         */
        protected override string url
        {
            get
            {
                return "/socialsv/game/present/PresentRecv.do";
            }
        }

        /**
         * 送信情報設定
         */
        protected override void setupField_(SysHttpRequest httpRequest)
        {
            // The long is sent as decimal text, so an id of 42 goes out as "42".
            if (__id__set) httpRequest.AddField("id", __id.ToString());
        }

        /**
         * JSONデシリアライズ
         */
        protected override object Deserialize(string __jsonText)
        {
            SysJsonData __json = SysJsonData.CreateFromJsonText(__jsonText);

            SysJsonData client_wait_value = __json.Find("client_wait");
            // Only written when the key exists; otherwise the previous static value stays for
            // every request.
            if (client_wait_value != null) SimSeqHttpRequestManager.client_wait = client_wait_value.intValue;

            __jsonResult = SimJsonPresentRecvSerializer.DeserializeJsonData(__json);

            return __jsonResult;
        }

        /**
         * ダミーサーバー用処理手順
         */
        protected override void cmdDummyServer()
        {
            switch(phase)
            {
            case 0:
                // ダミーサーバーをセットアップしてリクエスト
                WaitSequence(setupDummyServer_(new SimSeqDummyServerPresentRecv(this)));
                // phase moves to 1, so the next call of cmdDummyServer takes case 1.
                phase++;
                break;
            case 1:
                // 通信結果からJSONを引っ張り出して返す
                __jsonResult = lastRequest.result as SimJsonPresentRecv;

                // 完了通知
                Done(__jsonResult);

                break;
            }
        }

        /**
         * 結果コード取得
         */
        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                // Returns -1 before a result has been set, or when the as cast in case 1 found
                // another type.
                return -1;
            }
        
            return __jsonResult.res;
        }
        
        /**
         * エラー文取得
         */
        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return String.Empty;
            }
        
            return __jsonResult.msg;
        }
        
        /**
         * 実行状態取得
         */
        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
        
            return __jsonResult.stat;
        }
    }
}
