/*
 * Handles the reply of the soul new-marker request. Deserialize parses the JSON, passes on any
 * client_wait, and keeps the SimJsonSoulIsNewOff that the serializer builds in jsonResult for the
 * getters below.
 */
namespace Simulation
{
    /// <summary>
    /// Request that clears the soul new markers; it sends no form fields.
    /// </summary>
    public class SimSeqHttpRequestSoulIsNewOff : SimSeqHttpRequestBase
    {
        // for Result
        private SimJsonSoulIsNewOff __jsonResult; public SimJsonSoulIsNewOff jsonResult { get { return __jsonResult; } }

        protected override string url	{ get { return "/socialsv/game/equip/SoulIsNewOff.do"; } }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            // This is the same shared static that the other request types set, so the last reply
            // that carries client_wait decides its value.
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonSoulIsNewOffSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override int GetResCode()
        {
            // Before Deserialize has stored a result, or when the serializer gave null, the code
            // is -1 instead of the reply's res.
            if(__jsonResult == null) return -1;
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if(__jsonResult == null) return string.Empty;
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if(__jsonResult == null) return -1;
            return __jsonResult.stat;
        }
    }
}
