/*
 * Reads the result code of a command whose target must be a SimSeqHttpRequestBase; a resCode of 0
 * counts as success.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimHttpUtil
    {
        public static bool IsSuccess(SysCommandRequest request)
        {
            return GetResCode(request) == 0;
        }

        public static bool IsFail(SysCommandRequest request)
        {
            return !IsSuccess(request);
        }

        public static int GetResCode(SysCommandRequest request)
        {
            SimSeqHttpRequestBase reqTmp = request.target as SimSeqHttpRequestBase;
            if (reqTmp == null)
            {
                SysDebug.LogError("{0} is not HttpRequest", request.target.GetType().Name);
                // A target that is not an HTTP request logs an error and yields -1, which
                // IsSuccess treats as failure.
                return -1;
            }
            return reqTmp.resCode;
        }
    }
}
