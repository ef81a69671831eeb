/*
 * Performs one HTTP GET or POST asynchronously and reports the outcome through polled flags.
 * Fields from AddField and AddUnencryptedField become a query string or form body in RequestStart,
 * and the first group can be encrypted into a single "param" value. cbResponse_ opens the body
 * stream and cbRead_ reads it in 64 KiB chunks into a MemoryStream. A DecompressTask on
 * SysThreadPool then inflates gzip bodies, and cbDecompress_ stores the UTF-8 text and sets
 * isReady. The callbacks run on other threads and take the instance lock, and a static cookie
 * container is shared by all instances.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

namespace DRAROTEC
{
    public class SysHttpRequest : IDisposable
    {
        //************************************************************/
        // クラス宣言
        //************************************************************/
        private class DecompressTask : SysThreadTask
        {
            /// <summary>
            /// Holds the collected body stream and the owner's read buffer, which it reuses as
            /// scratch space for inflating once reading is over.
            /// </summary>
            private MemoryStream inputStream_ = null;
            private Action<byte[] /*bytes*/, bool /*isCompressed*/, int /*inputLength*/, int /*outputLength*/> cbDecompress_ = null;
            private byte[] buffer_ = null;
            private int inputLength_ = 0;
            private int outputlength_ = 0;

            public DecompressTask(MemoryStream inputStream, byte[] buffer, Action<byte[] , bool, int , int> cbDecompress)
            {
                inputStream_ = inputStream;
                cbDecompress_ = cbDecompress;
                buffer_ = buffer;
            }

            /// <summary>
            /// Ends with one call to cbDecompress_. Any exception passes null bytes, which the
            /// owner turns into an error.
            /// </summary>
            public override void Execute()
            {
                byte[] bytes = null;
                bool isCompressed = false;

                try
                {
                    bytes = inputStream_.ToArray();
                    inputLength_ = bytes.Length;
                    outputlength_ = bytes.Length;

                    // A gzip stream starts with bytes 31 and 139 (0x1F 0x8B). Other bodies pass
                    // through unchanged, with input and output lengths equal.
                    if(bytes.Length >= 2 && bytes[0] == 31 && bytes[1] == 139)
                    {
                        // 解凍シーケンス.
                        outputlength_ = 0;

                        // The reads left the stream at its end, so it is rewound. leaveOpen true
                        // keeps it open for release_ to close.
                        inputStream_.Position = 0;
                        MemoryStream ms = new MemoryStream();
                        Ionic.Zlib.GZipStream s = new Ionic.Zlib.GZipStream(inputStream_, Ionic.Zlib.CompressionMode.Decompress,true);
                        // Read returns 0 at end of data. A 1,000-byte gzip body inflating to
                        // 150,000 bytes reports inputLength 1000 and outputLength 150000.
                        while (true)
                        {
                            int size = s.Read(buffer_, 0, buffer_.Length);
                            if (size == 0) break;
                            ms.Write(buffer_, 0, size);
                            outputlength_ += size;
                        }
                        isCompressed = true;
                        bytes = ms.ToArray();
                    }
                }
                catch (Exception e)
                {
                    SysDebug.LogError(string.Format("Exception raised!Source :{0} Message :{1} ", e.Source, e.Message));
                    bytes = null;
                }

                cbDecompress_(bytes, isCompressed,inputLength_,outputlength_);
            }
        }

        //************************************************************/
        // 定数宣言
        //************************************************************/
        private const int bufferSize_ = 65536;

        //************************************************************/
        // メンバ変数宣言
        //************************************************************/
        private byte[] buffer_ = new byte[bufferSize_];
        /// <summary>
        /// Escaped name=value pairs joined by '&amp;'. When encryptKey is set, RequestStart
        /// encrypts this whole string into one "param" value.
        /// </summary>
        private string encryptedFields_ = null;
        /// <summary>
        /// Pairs sent as plain text, placed after the encrypted ones.
        /// </summary>
        private string unencryptedFields_ = null;
        private string url_ = null;
        private string uri_ = null;
        /// <summary>
        /// These four per-request objects are closed and set to null by release_.
        /// </summary>
        private HttpWebRequest httpRequest_ = null;
        private HttpWebResponse httpResponse_ = null;
        private Stream stream_ = null;
        private MemoryStream memoryStream_ = null;
        private bool isCompressed_ = false;

        /// <summary>
        /// Callers poll these. isBusy_ holds from RequestStart until an outcome, which then sets
        /// either isReady_, with result_ holding the body, or isError_.
        /// </summary>
        private bool isBusy_ = false;
        private bool isReady_ = false;
        private bool isError_ = false;
        /// <summary>
        /// Set by release_ so that exceptions raised by an aborted request are not reported as
        /// errors.
        /// </summary>
        private bool isCanceled_ = false;

        /// <summary>
        /// Used for both Timeout and ReadWriteTimeout; -1 is HttpWebRequest's value for no timeout.
        /// </summary>
        private int timeoutTime_ = -1;
        private int receivedLength_ = 0;
        private int decompressedLength_ = 0;
        /// <summary>
        /// Stays OK unless the server answers with an HTTP error status, which cbResponse_ records.
        /// </summary>
        private HttpStatusCode statusCode_ = HttpStatusCode.OK;
        private bool useSecureRequest_ = false;
        private bool usePostMethod_ = false;
        
        private string result_ = null;
        private string userAgent_ = null;
        private string encryptKey_ = null;
        private WebExceptionStatus exceptionStatus_ = WebExceptionStatus.Success;
        /// <summary>
        /// Shared by every instance, so cookies carry over between requests.
        /// </summary>
        static private CookieContainer cookieContainer_ = null;

        //************************************************************/
        // 関数宣言
        //************************************************************/
        public SysHttpRequest()
        {
        }
        /// <summary>
        /// The next access to cookieContainer creates a fresh, empty container.
        /// </summary>
        public static void ClearCookie()
        {
            cookieContainer_ = null;
        }

        //************************************************************/
        public bool useSecureRequest
        {
            get { return useSecureRequest_; }
            set { useSecureRequest_ = value; }
        }

        //************************************************************/
        public bool usePostMethod
        {
            get { return usePostMethod_; }
            set { usePostMethod_ = value; }
        }

        //************************************************************/
        public int timeoutTime
        {
            get { return timeoutTime_; }
            set { timeoutTime_ = value; }
        }

        //************************************************************/
        public bool isBusy
        {
            get { return isBusy_; }
        }

        //************************************************************/
        public bool isReady
        {
            get { return isReady_; }
        }

        //************************************************************/
        public bool isError
        {
            get { return isError_; }
        }

        //************************************************************/
        public string result
        {
            get { return result_; }
        }

        //************************************************************/
        public bool isCompressed
        {
            get { return isCompressed_; }
        }

        //************************************************************/
        public HttpStatusCode statusCode
        {
            get { return statusCode_; }
        }

        //************************************************************/
        public WebExceptionStatus exceptionStatus
        {
            get { return exceptionStatus_; }
        }

        //************************************************************/
        public string userAgent
        {
            get { return userAgent_; }
            set { userAgent_ = value; }
        }

        //************************************************************/
        public string encryptKey
        {
            get { return encryptKey_; }
            set { encryptKey_ = value; }
        }

        //************************************************************/
        public int receivedLength
        {
            get { return receivedLength_; }
        }

        //************************************************************/
        public int decompressedLength
        {
            get { return decompressedLength_; }
        }
        
        //************************************************************/
        public void AddField(string name, string data)
        {
            if (string.IsNullOrEmpty(encryptedFields_))
            {
                encryptedFields_ = string.Format("{0}={1}"
                    , WWW.EscapeURL(name)
                    , WWW.EscapeURL(data)
                    );
            }
            else
            {
                encryptedFields_ = string.Format("{0}&{1}={2}"
                    , encryptedFields_
                    , WWW.EscapeURL(name)
                    , WWW.EscapeURL(data)
                    );
            }
        }

        //************************************************************/
        public void AddUnencryptedField(string name, string data)
        {
            // Joined the same way as AddField but kept apart, so these pairs are never encrypted.
            if (string.IsNullOrEmpty(unencryptedFields_))
            {
                unencryptedFields_ = string.Format("{0}={1}"
                    , WWW.EscapeURL(name)
                    , WWW.EscapeURL(data)
                    );
            }
            else
            {
                unencryptedFields_ = string.Format("{0}&{1}={2}"
                    , unencryptedFields_
                    , WWW.EscapeURL(name)
                    , WWW.EscapeURL(data)
                    );
            }
        }

        //************************************************************/
        public void RequestStart(string url)
        {
            // Serialises this setup with the thread-pool callbacks, which lock the same instance.
            lock (this)
            {
                isBusy_ = true;
                url_ = url;

                // Without secure requests, any "https:" in the URL becomes "http:".
                if (!useSecureRequest)
                {
                    url_ = url_.Replace("https:", "http:");
                }

                // fields_enc is what is sent, and fields_dec is the plain form used only for the
                // log. With a key and fields "a=1" plus unencrypted "b=2", the request carries
                // "param=" with the encrypted "a=1", then "&b=2", while the log shows "a=1&b=2".
                string fields_enc,fields_dec;
                if (!string.IsNullOrEmpty(encryptedFields_))
                {
                    fields_dec = encryptedFields_;
                    if (!string.IsNullOrEmpty(encryptKey))
                    {
                        fields_enc = "param=" + ServerParamsUtil.Encrypt(encryptedFields_, encryptKey);
                    }
                    else
                    {
						fields_enc = encryptedFields_;
                    }
					if (!string.IsNullOrEmpty(unencryptedFields_)){
						fields_enc += "&" + unencryptedFields_;
						fields_dec += "&" + unencryptedFields_;
					}
                }
                else
                {
                    // With no encrypted fields, only the unencrypted ones are used, and both
                    // strings may be null.
                    fields_enc = unencryptedFields_;
                    fields_dec = unencryptedFields_;
                }

                // GET appends the fields as a query string; POST keeps the URL bare and sends them
                // as the body below.
                if(!string.IsNullOrEmpty(fields_enc) && !usePostMethod)
                {
                    uri_ = url_ + "?" + fields_enc;
                }
                else
                {
                    uri_ = url_;
                }

                if (!string.IsNullOrEmpty(encryptKey))
                {
                    SysDebug.Log("WebRequest:" + uri_ + "\nOriginalRequest:" + url_ + "?" + fields_dec);
                }
                else
                {
                    SysDebug.Log("WebRequest:" + uri_);
                }

                try
                {
                    httpRequest_ = (HttpWebRequest)HttpWebRequest.Create(uri_);

                    httpRequest_.ReadWriteTimeout = timeoutTime_;
                    httpRequest_.Timeout = timeoutTime_;
                    // Keep-alive is on only for non-secure requests.
                    httpRequest_.KeepAlive = !useSecureRequest;
                    // Asks for gzip, which is why the body may need inflating after the read.
                    httpRequest_.Headers.Add("Accept-Encoding:gzip");
                    httpRequest_.UserAgent = userAgent;
                    // The shared static container, created on first use.
                    httpRequest_.CookieContainer = cookieContainer;
                    if (usePostMethod){
						// The body is written synchronously before the asynchronous response is
						// requested.
						var data = System.Text.Encoding.ASCII.GetBytes(fields_enc);
                        httpRequest_.Method = "POST";
						httpRequest_.ContentType = "application/x-www-form-urlencoded";
						httpRequest_.ContentLength = data.Length;
						using (Stream stream = httpRequest_.GetRequestStream()){
							stream.Write(data, 0, data.Length);
						}
                    }

                    // This instance is passed as state so the static callback can route back to
                    // cbResponse_.
                    httpRequest_.BeginGetResponse(scbResponse_, this);
                }
                catch (WebException e)
                {
                    // Failure before any response ends the request as an error and keeps the
                    // exception status for exceptionStatus.
                    SysDebug.LogError(string.Format("WebException on RequestStart\n{0}\n{1}\n{2}", e.Message, e.Status, e.StackTrace));
                    isBusy_ = false;
                    isError_ = true;
                    exceptionStatus_ = e.Status;
                }
                catch (Exception)
                {
                    SysDebug.LogError(string.Format("{0} Connection Fail", uri_));
                    // Other exceptions also abort the request and drop its objects.
                    release_();
                    isBusy_ = false;
                    isError_ = true;
                }

            }
        }

        //************************************************************/
        private void release_()
        {
            // Marks the request as deliberately ended before aborting, so callbacks that then fail
            // stay silent.
            isCanceled_ = true;

            if (httpRequest_ != null)
            {
                httpRequest_.Abort();
                httpRequest_ = null;
            }

            if (stream_ != null)
            {
                stream_.Close();
                stream_ = null;
            }

            if (memoryStream_ != null)
            {
                memoryStream_.Close();
                memoryStream_ = null;
            }

            if (httpResponse_ != null)
            {
                httpResponse_.Close();
                httpResponse_ = null;
            }
        }

        //************************************************************/
        private void releaseUnmanaged_()
        {
        }

        //************************************************************/
        static void scbResponse_(IAsyncResult ar)
        {
            logDetail_("scbResponse");

            // Static async callback; it recovers the instance from AsyncState.
            SysHttpRequest module = (SysHttpRequest)ar.AsyncState;
            module.cbResponse_(ar);

        }

        //************************************************************/
        void cbResponse_(IAsyncResult ar)
        {
            logDetail_("cbResponse");

            lock (this)
            {
                // A request that already ended with an error or a result ignores late callbacks.
                if (!isBusy_)
                {
                    return;
                }

                try
                {
                    logDetail_(string.Concat("URI:", httpRequest_.RequestUri));
                    httpResponse_ = (HttpWebResponse)httpRequest_.EndGetResponse(ar);
                    // コンテンツ取得.
                    memoryStream_ = new MemoryStream();
                    stream_ = httpResponse_.GetResponseStream();
                    logDetail_("BeginRead Begin");
                    // Starts the read chain; each completed read in cbRead_ starts the next one.
                    stream_.BeginRead(buffer_, 0, bufferSize_, scbRead_, this);
                    logDetail_("BeginRead End");
                }
                catch (WebException e)
                {
                    // Failures after release_ are dropped without changing the flags.
                    if (!isCanceled_)
                    {
                        SysDebug.LogError(string.Format("WebException on Response\n{0}\n{1}\n{2}", e.Message, e.Status, e.StackTrace));
                        // For HTTP error statuses such as 404, the response comes with the
                        // exception, so its status code is stored. Other failures leave statusCode
                        // at OK.
                        if (e.Status == WebExceptionStatus.ProtocolError)
                        {
                            httpResponse_ = (HttpWebResponse)e.Response;
                            if (httpResponse_ != null)
                            {
                                statusCode_ = httpResponse_.StatusCode;
                            }
                        }
                        isBusy_ = false;
                        isError_ = true;
                        exceptionStatus_ = e.Status;
                    }
                }
                catch (Exception e)
                {
                    if (!isCanceled_)
                    {
                        SysDebug.LogError(string.Format("Exception raised!Source :{0} Message :{1} ", e.Source, e.Message));
                        isBusy_ = false;
                        isError_ = true;
                    }
                }

            }
        }

        //************************************************************/
        static void scbRead_(IAsyncResult ar)
        {
            logDetail_("scbRead");

            SysHttpRequest module = (SysHttpRequest)ar.AsyncState;
            module.cbRead_(ar);

        }

        //************************************************************/
        void cbRead_(IAsyncResult ar)
        {
            logDetail_("cbRead");

            lock (this)
            {
                if (!isBusy_)
                {
                    return;
                }

                try
                {
                    logDetail_("cbRead: EndRead Begin");

                    int readSize = stream_.EndRead(ar);

                    logDetail_("cbRead: EndRead End");

                    // Reading goes on until EndRead returns 0, and each read fills at most 65,536
                    // bytes, so a 150,000-byte body needs at least three reads before the final 0.
                    if (readSize > 0)
                    {
                        // 読み込みシーケンス.

                        logDetail_("cbRead: Write");

                        memoryStream_.Write(buffer_, 0, readSize);
                        logDetail_("cbRead: BeginRead Begin");
                        stream_.BeginRead(buffer_, 0, bufferSize_, scbRead_, this);
                        logDetail_("cbRead: BeginRead End");
                    }
                    else
                    {
                        // 解凍シーケンス.

                        logDetail_("cbRead: Task");

                        // The read chain ends here, so buffer_ is no longer filled by reads.
                        // Inflating runs on SysThreadPool rather than in this I/O callback.
                        DecompressTask task = new DecompressTask(memoryStream_, buffer_, cbDecompress_);
                        SysThreadPool.AddTask(task);
                    }
                }
                catch (WebException e)
                {
                    logDetail_("cbRead: WebException");

                    if (!isCanceled_)
                    {
                        SysDebug.LogError(string.Format("WebException on Read\n{0}\n{1}\n{2}", e.Message, e.Status, e.StackTrace));
                        isBusy_ = false;
                        isError_ = true;
                        exceptionStatus_ = e.Status;
                    }
                }
                catch (Exception e)
                {
                    logDetail_("cbRead: Exception");

                    if (!isCanceled_)
                    {
                        SysDebug.LogError(string.Format("Exception raised!Source :{0} Message :{1} ", e.Source, e.Message));
                        isBusy_ = false;
                        isError_ = true;
                    }
                }

            }
        }

        //************************************************************/
        void cbDecompress_(byte[] bytes, bool isCompressed, int inputLength, int outputLength)
        {
            // Called from the pool thread; null bytes mean reading or inflating failed.
            lock (this)
            {
                if (bytes == null)
                {
                    isBusy_ = false;
                    isError_ = true;
                    release_();
                    return;
                }

                // The body, inflated when needed, is decoded as UTF-8 before release_ closes the
                // streams the task has finished with.
                result_ = Encoding.UTF8.GetString(bytes);

                release_();

                isCompressed_ = isCompressed;
                isBusy_ = false;
                isReady_ = true;
                // receivedLength is the size as transferred and decompressedLength the size after
                // inflating; they are equal for uncompressed bodies.
                receivedLength_ = inputLength;
                decompressedLength_ = outputLength;
            }
        }
        //************************************************************/
        static void logDetail_(string log)
        {
        }

        //************************************************************/
        static public CookieContainer cookieContainer
        {
            // Created lazily on first access, including after ClearCookie.
            get {
                if(cookieContainer_ == null){
                    cookieContainer_ = new CookieContainer();
                }
                return cookieContainer_;
            }
        }

        //************************************************************/
        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the connection objects, under the instance lock; the
        /// finalizer path skips them and releaseUnmanaged_ is empty. disposed_ makes repeated calls
        /// do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                if (disposing)
                {
                    lock (this)
                    {
                        release_();
                    }
                }

                releaseUnmanaged_();

                disposed_ = true;
            }
        }

       /// <summary>
       /// Runs only if Dispose was never called, because Dispose suppresses finalization.
       /// </summary>
       ~SysHttpRequest()
        {
            Dispose(false);
        }

        private bool disposed_ = false;

        #endregion IDisposable Support
    }
}
