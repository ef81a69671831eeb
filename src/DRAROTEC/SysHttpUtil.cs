/*
 * Maps web request outcomes to signed integer error codes and to message strings.
 */
using System.Net;

namespace DRAROTEC
{
	public class SysHttpUtil
	{
		/// <summary>
		/// Application codes start at -1000, below any negated three-digit HTTP status, so the two
		/// ranges never collide.
		/// </summary>
		public enum ApplicationError {
			Timeout = -1000,
			NotReachable = -1001,
			JsonParseFailure = -1002,
			WebKitFailure = -1003,
			DownloadFailure = -1004

		}

		public SysHttpUtil ()
		{
		}
        /// <summary>
        /// Success gives 0 and a protocol error gives the negated HTTP status, e.g. 404 gives -404.
        /// Any other status gives its own negated enum value.
        /// </summary>
        public static int GetErrorCode(WebExceptionStatus status, HttpStatusCode statusCode = HttpStatusCode.OK )
		{
			switch (status) {
			case WebExceptionStatus.Success:
				return 0;
			case WebExceptionStatus.ProtocolError:
                return -(int)statusCode;
			default:
                return -(int)status;
			}
		}
        /// <summary>
        /// Every branch, default included, returns string.Empty.
        /// </summary>
        public static string GetErrorMessage(WebExceptionStatus status, HttpStatusCode statusCode = HttpStatusCode.OK)
		{
			switch (status) {
			case WebExceptionStatus.Success:
				return string.Empty;
			case WebExceptionStatus.ProtocolError:
				return string.Empty;
			case WebExceptionStatus.Timeout:
				return string.Empty;
			case WebExceptionStatus.ProxyNameResolutionFailure:
			case WebExceptionStatus.UnknownError:
			case WebExceptionStatus.MessageLengthLimitExceeded:
			case WebExceptionStatus.CacheEntryNotFound:
			case WebExceptionStatus.RequestProhibitedByCachePolicy:
			case WebExceptionStatus.RequestProhibitedByProxy:
			default:
				return string.Empty;
			}
		}

        public static string GetTimeoutMessage()
		{
			return GetApplicationErrorMessage( ApplicationError.Timeout );
		}
		/// <summary>
		/// Each case returns string.Empty.
		/// </summary>
		public static string GetApplicationErrorMessage(ApplicationError err)
		{
			switch (err) {
			case ApplicationError.Timeout:
				return string.Empty;
			case ApplicationError.NotReachable:
				return string.Empty;
			case ApplicationError.JsonParseFailure:
            case ApplicationError.DownloadFailure:
				return string.Empty;
			default:
				return string.Empty;
			}
		}
	}
}
