/*
 * Wraps the OrbTryEquip call for the request base class. url gives the server path, setupField_
 * sends the equip field, and Deserialize turns JSON text into a SimJsonOrbTryEquip held in
 * jsonResult. Deserialize also copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait. With a dummy server, cmdDummyServer runs in two phases: it
 * starts a SimSeqDummyServerOrbTryEquip and waits, then takes the result. The three Get methods
 * read res, msg and stat from jsonResult.
 */
using System;
using DRAROTEC;


/**
 * オーブ装備判定
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbTryEquip : SimSeqHttpRequestBase
    {
        public SimSeqHttpRequestOrbTryEquip()
        {
        }
        
        public string equip
        {
            get { return __equip; }
            // Setting marks the field as assigned, so setupField_ can tell an unset field from one
            // assigned null or empty.
            set { __equip = value; __equip__set = true; }
        }
        private string __equip;
        private bool __equip__set;
        private SimJsonOrbTryEquip __jsonResult;
        private SysCommandRequest request_;
        
        /**
         * 結果JSON
         */
        public SimJsonOrbTryEquip jsonResult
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
                return "/socialsv/game/equip/OrbTryEquip.do";
            }
        }

        /**
         * 送信情報設定
         */
        protected override void setupField_(SysHttpRequest httpRequest)
        {
            // Sent only once equip has been assigned; an assigned null throws
            // NullReferenceException at ToString.
            if (__equip__set) httpRequest.AddField("equip", __equip.ToString());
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

            __jsonResult = SimJsonOrbTryEquipSerializer.DeserializeJsonData(__json);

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
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbTryEquip(this)));
                // phase moves to 1, so the next call of cmdDummyServer takes case 1.
                phase++;
                break;
            case 1:
                // 通信結果からJSONを引っ張り出して返す
                __jsonResult = lastRequest.result as SimJsonOrbTryEquip;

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
            // Returns -1 before a result has been set, or when the as cast in case 1 found another
            // type.
            if (__jsonResult == null)
            {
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
