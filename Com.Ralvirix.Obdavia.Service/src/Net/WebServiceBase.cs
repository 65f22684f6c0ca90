/*
 * Sends JSON HTTP requests to a device host and turns the replies into ResponseBaseParams objects.
 * The constructor builds the base URL once. CreateRequest adds each request's URI, method, timeout
 * and Basic auth header. SendAndReceive writes the body, registers the request under the current
 * managed thread id, and returns JSON text, turning network and protocol failures into error JSON.
 * SynSendAndReceive, and the worker thread started by AsynSendAndReceive, first get a version from
 * GetServerCapability, then loop over SendAndReceive, asking for new credentials when the first
 * error is an authorization one. Cancel takes a thread id, aborts that thread's in-flight request
 * and waits for the thread to exit; the credential fields and RequestThread are shared by every
 * thread using one instance.
 */
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Net
{
    public class WebServiceBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WebServiceBase));
        /// <summary>
        /// Request timeout in seconds; CreateRequest multiplies it by 1000, so 30 becomes a 30000
        /// ms HttpWebRequest.Timeout.
        /// </summary>
        public int RequestTimeOutSec { get; set; } = HttpRequestConstants.RequestTimeOutSec;
        /// <summary>
        /// Base URL with scheme and optional port, fixed in the constructor; each request URL is
        /// this value plus GetUri().
        /// </summary>
        protected string _host;
        /// <summary>
        /// Credentials for the Basic header. Both are replaced when an authorization retry gets new
        /// ones from the auth callback, and the change affects later requests on every thread.
        /// </summary>
        protected string _username;
        protected string _password;
        /// <summary>
        /// Maps a managed thread id to the thread and its current HttpWebRequest so Cancel can
        /// abort it. It is a plain Dictionary reached from several threads, so every access locks it.
        /// </summary>
        protected Dictionary<int, RequestControlParam> RequestThread = new Dictionary<int, RequestControlParam>();

        /// <summary>
        /// CheckNotNull rejects null settings or a null Address before any field is set.
        /// </summary>
        public WebServiceBase(NetworkBaseSetting connection, string username = null, string password = null)
        {
            using (dev.LogMethod(log))
            {
                dev.CheckNotNull(connection, nameof(connection), "WebServiceBase: connection setting incorrected");
                dev.CheckNotNull(connection.Address, "Address", "WebServiceBase: Address setting incorrected");

                _username = username;
                _password = password;
                _host = connection.Address;
                // An address with neither scheme prefix gets one chosen by port: ports listed in
                // HttpPort get HttpVer, and any other port gets HttpsVer.
                if (!_host.StartsWith(HttpRequestConstants.HttpVer) && !_host.StartsWith(HttpRequestConstants.HttpsVer))
                {
                    if (HttpRequestConstants.HttpPort.Contains(connection.PortNumber))
                    {
                        _host = HttpRequestConstants.HttpVer + _host;
                    }
                    else
                    {
                        _host = HttpRequestConstants.HttpsVer + _host;
                    }
                }

                // A port of zero or less adds no suffix; any positive port is appended as ":port",
                // even when the address already had a scheme.
                if (connection.PortNumber > 0)
                {
                    _host += (":" + connection.PortNumber);
                }

                log.Debug("Server host: " + _host);
            }
        }

        /// <summary>
        /// リクエスト前に、サーバの対応バージョンを取得する
        /// </summary>
        protected virtual ServerCapabilityGetResponseParam GetServerCapability(RequestAuthenInfoDelegate reqAuthDelegate)
        {
            // The base version returns no Errors and an empty Version, so both send paths go on to
            // the request loop and GetUri leaves out the version segment. Subclasses can override
            // it to query the server first.
            return new ServerCapabilityGetResponseParam() { Version = string.Empty };
        }

        protected void SetBasicAuthHeader(HttpWebRequest request)
        {
            // No header is sent without a username; a null password still yields "user:", because
            // string concatenation treats null as empty.
            if (request == null || string.IsNullOrEmpty(_username))
            {
                return;
            }

            string loginPassword = _username + ":" + _password;
            // The user:password pair is encoded with Encoding.Default and then with Base64.
            loginPassword = Convert.ToBase64String(Encoding.Default.GetBytes(loginPassword));

            request.Headers["Authorization"] = "Basic " + loginPassword;
        }

        /// <summary>
        /// 入力パラメータをもとにリクエストを生成する
        /// </summary>
        /// <returns>HttpWebRequestクラスのインスタンス</returns>
        protected virtual HttpWebRequest CreateRequest(Request.RequestBaseParams param)
        {
            using (dev.LogMethod(log))
            {
                try
                {
                    // GetUri starts with a slash, so the URL is _host followed directly by a path
                    // such as "/v2/media".
                    var url = _host + param.GetUri();
                    log.Info("Host: " + url);

                    // Web request 
                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                    //set method
                    request.Method = HttpRequestConstants.GetHttpRequestMethod(param.MethodType);
                    request.ContentType = param.ContentType;
                    // With write buffering off, ContentLength must be set before the body is
                    // written; SendAndReceive does this before calling GetRequestStream.
                    request.AllowWriteStreamBuffering = false;
                    request.Timeout = RequestTimeOutSec * 1000;

                    // Runs on every request, so credentials swapped in by an auth retry take
                    // effect on the next pass of the loop.
                    SetBasicAuthHeader(request);

                    log.Info(string.Format("ContentType: {0}", request.ContentType));
                    log.Info(string.Format("Timeout: {0}", request.Timeout));
                    log.Info(string.Format("Method: {0}", request.Method));

                    return request;
                }
                catch (UriFormatException ex)
                {
                    log.Error(ex);
                    // A malformed URL becomes this ApplicationException. Inside SendAndReceive the
                    // general handler catches it and turns it into ERROR_UNKNOWN JSON.
                    throw new Com.Ralvirix.Obdavia.Utility.ApplicationException(ErrorCodeDef.CONNECT_ERROR01, ErrorCodeDef.CONNECT_ERROR01.ToString());
                }
            }
        }

        /// <summary>
        /// 同期リクエスト
        /// </summary>
        protected virtual ResponseBaseParams SynSendAndReceive(Request.RequestBaseParams param, ResponseBaseParams responsDataType, RequestAuthenInfoDelegate authCallback = null)
        {
            using (dev.LogMethod(log))
            {
                // Runs on the caller's thread and blocks until a final reply, a declined login or
                // an error.
                dev.CheckNotNull(param, nameof(param), "Request parameter must not null");
                dev.CheckNotNull(responsDataType, nameof(responsDataType), "Response data type parameter must not null");

                // The version check runs once. If it reports errors, they are copied onto
                // responsDataType and returned without sending any request.
                var capability = GetServerCapability(authCallback);
                if (capability.Errors != null)
                {
                    responsDataType.Errors = capability.Errors;
                    return responsDataType;
                }

                // Sets the version segment that GetUri uses for every attempt in the loop.
                param.Version = capability.Version;
                // Repeats only while the first error is an authorization failure and the auth
                // callback supplies new credentials; every other outcome returns.
                while (true)
                {
                    string json = SendAndReceive(param);

                    // Parser returns a new instance of responsDataType's runtime type. Null means
                    // the text did not fit that type, and this is reported as ERROR_UNKNOWN on the
                    // template object itself.
                    ResponseBaseParams response = responsDataType.Parser(json);
                    if (response == null)
                    {
                        responsDataType.Errors = new List<ErrorMessage>();
                        responsDataType.Errors.Add(new ErrorMessage()
                        {
                            MessageId = ServerErrorConstants.ERROR_UNKNOWN//未定義のエラーです。
                        });
                        return responsDataType;
                    }

                    if (response.Errors != null && response.Errors.Count > 0)
                    {
                        // Only the first error's id decides whether to retry with new credentials.
                        if (response.Errors[0].MessageId == ServerErrorConstants.ERROR_AUTHORITY_NOT_ALLOWED
                            || response.Errors[0].MessageId == ServerErrorConstants.ERROR_AUTHORIZATION_FAILED)
                        {
                            if (authCallback == null)
                            {
                                log.Error("Authentication failed: " + response.Errors[0].MessageId);
                                return response;
                            }

                            // A null ServerAuth means the user declined, so the failed response is
                            // returned as it is.
                            ServerAuth serverAuth = authCallback();
                            if (serverAuth == null)
                            {
                                log.Error("Uer cancel Authentication: " + response.Errors[0].MessageId);
                                return response;
                            }

                            _username = serverAuth.Username;
                            _password = serverAuth.Password;
                        }
                        else
                        {
                            foreach (var eMsgInfo in response.Errors)
                            {
                                log.Error("ErrorMessageId: " + eMsgInfo.MessageId);
                            }
                            return response;
                        }
                    }
                    else
                    {
                        return response;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a new thread running OnAsynSendAndReceive and returns its managed thread id at
        /// once. SendAndReceive registers the request under that id, and the same id is the value
        /// to pass to Cancel.
        /// </summary>
        protected virtual int AsynSendAndReceive(Request.RequestBaseParams param, ResponseBaseParams responseDataType, ResponseReceiveCompleted callback, RequestAuthenInfoDelegate reqAuthCallback)
        {
            using (dev.LogMethod(log))
            {
                dev.CheckNotNull(param, nameof(param), "Request param must not null");
                dev.CheckNotNull(responseDataType, nameof(responseDataType), "Response data type must not null");

                // 非同期通信は、WebRequest.AsyncCallbackが使用できないので、
                // 専用のスレッドを生成して同期通信呼ぶ。
                AsynParam state = new AsynParam(param, responseDataType, callback, reqAuthCallback);
                Thread thread = new Thread(OnAsynSendAndReceive);
                thread.Start(state);

                return thread.ManagedThreadId;
            }
        }

        /// <summary>
        /// Performs one HTTP exchange on the current thread and returns the reply as JSON text.
        /// Missing bodies and the failures it catches are replaced with serialized
        /// ResponseBaseParams error objects, so callers get error ids instead of exceptions.
        /// </summary>
        protected string SendAndReceive(Request.RequestBaseParams param)
        {
            using (dev.LogMethod(log))
            {
                try
                {
                    HttpWebRequest request = CreateRequest(param);
                    log.Debug("Request ContentType: " + request.ContentType);

                    string responseData = string.Empty;
                    // Only POST and PUT carry a body; other methods go straight to GetResponse.
                    if (param.MethodType == HttpRequestMethod.HTTP_POST || param.MethodType == HttpRequestMethod.HTTP_PUT)
                    {
                        using (Stream stm = param.GetRequestContentStream())
                        {
                            // length stays -1 only for a null stream; in that case no
                            // ContentLength is set and nothing is written.
                            long length = stm == null ? -1 : stm.Length;
                            log.Debug("ContentLength = " + request.ContentLength);

                            if (length >= 0)
                            {
                                request.ContentLength = length;
                                using (Stream reqStm = request.GetRequestStream())
                                {
                                    stm.CopyTo(reqStm);
                                }
                            }
                        }
                    }

                    // The request is registered only after the body is sent, keyed by the current
                    // managed thread id, so a Cancel before this point finds no entry and returns
                    // without aborting. An entry already present for this thread has its request
                    // replaced.
                    lock (RequestThread)
                    {
                        if (RequestThread.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                        {
                            RequestThread[Thread.CurrentThread.ManagedThreadId].Request = request;
                        }
                        else
                        {
                            RequestThread.Add(Thread.CurrentThread.ManagedThreadId, new RequestControlParam(Thread.CurrentThread, request));
                        }
                    }
                    // レスポンスストリームを取得する
                    using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                    {
                        // レスポンスの検査
                        // レスポンスヘッダが無い場合がある
                        if (!request.HaveResponse || response == null)
                        {
                            // When there is no response, a synthetic ERROR_SERVER_NO_RESPONSE
                            // reply is serialized so the caller still parses JSON.
                            var ret = new ResponseBaseParams();
                            ret.Errors = new List<ErrorMessage>();
                            ret.Errors.Add(new ErrorMessage()
                            {
                                MessageId = ServerErrorConstants.ERROR_SERVER_NO_RESPONSE
                            });
                            responseData = JsonHelper.SerializerJson(ret);
                        }
                        else
                        {
                            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                            {
                                responseData = reader.ReadToEnd();
                                // An empty body becomes a serialized ResponseBaseParams with no
                                // Errors, which the send loops treat as success.
                                if (string.IsNullOrEmpty(responseData))
                                {
                                    responseData = JsonHelper.SerializerJson(new ResponseBaseParams());
                                }
                            }
                        }
                    };
                    // The entry is removed after a completed exchange, so a later Cancel with this
                    // id does nothing.
                    lock (RequestThread)
                    {
                        RequestThread.Remove(System.Threading.Thread.CurrentThread.ManagedThreadId);
                    }

                    return responseData;
                }
                catch (WebException e)
                {
                    string errorResponseData = string.Empty;

                    log.Error("Status: " + e.Status, e);
                    // For HTTP error statuses, the server's body is kept when it deserializes as
                    // ResponseBaseParams; otherwise it is replaced with ERROR_CONNECTION_FAILED.
                    if (e.Status == WebExceptionStatus.ProtocolError)
                    {
                        using (HttpWebResponse response = (HttpWebResponse)e.Response)
                        {
                            log.Error("Status code: " + response.StatusCode);
                            log.Error("Status Description: " + response.StatusDescription);

                            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                            {
                                errorResponseData = reader.ReadToEnd();
                                try
                                {
                                    //もし受け取ったレスポンスがserverのレスポンスじゃない場合、エラーメッセージ作成
                                    if (JsonHelper.DeserializeJson<ResponseBaseParams>(errorResponseData) == null)
                                    {
                                        // Sends a null result into the same catch that handles a
                                        // parse exception, so both cases build the replacement
                                        // body.
                                        throw new Exception();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex);
                                    var responseBase = new ResponseBaseParams()
                                    {
                                        Errors = new List<ErrorMessage>()
                                    };
                                    ErrorMessage errorMsg = new ErrorMessage();
                                    errorMsg.MessageId = ServerErrorConstants.ERROR_CONNECTION_FAILED;
                                    responseBase.Errors.Add(errorMsg);
                                    errorResponseData = JsonHelper.SerializerJson(responseBase);
                                }
                            }
                        }
                    }
                    else
                    {
                        ResponseBaseParams ret = new ResponseBaseParams();
                        ret.Errors = new List<ErrorMessage>();
                        ErrorMessage err = new ErrorMessage();
                        // An aborted request, as from Cancel, reports ERROR_CONNECTION_CANCELED,
                        // which the asynchronous loop uses to skip the callback; every other
                        // status reports ERROR_CONNECTION_FAILED.
                        if (e.Status == WebExceptionStatus.RequestCanceled)
                        {
                            err.MessageId = ServerErrorConstants.ERROR_CONNECTION_CANCELED;
                            log.Error("Connection is canceled");
                        }
                        else
                        {
                            err.MessageId = ServerErrorConstants.ERROR_CONNECTION_FAILED;
                            log.Error("Connection failed");
                        }
                        ret.Errors.Add(err);
                        errorResponseData = JsonHelper.SerializerJson(ret);
                    }
                    log.Error("Error response content: " + errorResponseData);
                    return errorResponseData;
                }
                catch (Exception ex)
                {
                    // Any other exception, including the ApplicationException from CreateRequest,
                    // becomes ERROR_UNKNOWN, and this thread's entry is dropped.
                    log.Error(ex);
                    var errorResponse = new ResponseBaseParams()
                    {
                        Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = ServerErrorConstants.ERROR_UNKNOWN } }
                    };
                    lock (RequestThread)
                    {
                        RequestThread.Remove(System.Threading.Thread.CurrentThread.ManagedThreadId);
                    }
                    return JsonHelper.SerializerJson(errorResponse);

                }
            }
        }

        /// <summary>
        /// Body of the worker thread started by AsynSendAndReceive. It mirrors the version check
        /// and auth-retry loop of SynSendAndReceive, but delivers each final result through
        /// state.Callback instead of returning it.
        /// </summary>
        private void OnAsynSendAndReceive(object param)
        {
            using (dev.LogMethod(log))
            {
                // 非同期通信のコールバック
                // thread内で何しても、非同期処理内（HttpWebResponseのresponseストリーム処理）でエラー出るので
                // スレッド等の操作は構造体、クラス内で実装する必要あり。
                if (param != null && param is AsynParam)
                {
                    AsynParam state = param as AsynParam;

                    // Without a callback, nothing is sent at all, not even the version check.
                    if (state.Callback != null)
                    {
                        var capability = GetServerCapability(state.AuthCallback);
                        if (capability.Errors != null)
                        {
                            // A canceled version check ends the thread with no callback.
                            if (capability.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED) != null)
                            {//キャンセルされた場合は、通知しない
                                return;
                            }

                            state.ResponseDataType.Errors = capability.Errors;
                            state.Callback(state.ResponseDataType);
                            return;
                        }
                        else
                        {
                            state.RequestParam.Version = capability.Version;
                            while (true)
                            {
                                string json = SendAndReceive(state.RequestParam);
                                ResponseBaseParams response = state.ResponseDataType.Parser(json);
                                if (response == null)
                                {
                                    state.ResponseDataType.Errors = new List<ErrorMessage>();
                                    state.ResponseDataType.Errors.Add(new ErrorMessage()
                                    {
                                        MessageId = ServerErrorConstants.ERROR_UNKNOWN//未定義のエラーです。
                                    });
                                    state.Callback(state.ResponseDataType);
                                    break;
                                }

                                if (response.Errors != null && response.Errors.Count > 0)
                                {
                                    // As in the synchronous path, only the first error decides a
                                    // credential retry, and the loop repeats after the new
                                    // credentials are stored.
                                    if (response.Errors[0].MessageId == ServerErrorConstants.ERROR_AUTHORITY_NOT_ALLOWED
                                        || response.Errors[0].MessageId == ServerErrorConstants.ERROR_AUTHORIZATION_FAILED)
                                    {
                                        if (state.AuthCallback == null)
                                        {
                                            log.Error("Authentication failed. ErrorMessage: " + response.Errors[0].MessageId);
                                            state.Callback(response);
                                            break;
                                        }

                                        ServerAuth serverAuth = state.AuthCallback();
                                        if (serverAuth == null)
                                        {
                                            log.Error("Authenticatin failed. User cancel authen. " + response.Errors[0].MessageId);
                                            state.Callback(response);
                                            break;
                                        }

                                        _username = serverAuth.Username;
                                        _password = serverAuth.Password;
                                    }
                                    else
                                    {
                                        foreach (var eMsgInfo in response.Errors)
                                        {
                                            log.Error("ErrorMessageId: " + eMsgInfo.MessageId);
                                        }

                                        // Replies carrying ERROR_CONNECTION_CANCELED, which arise
                                        // when Cancel aborts the request, end the thread without a
                                        // callback.
                                        if (response.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED) == null)
                                        {
                                            state.Callback(response);
                                        }
                                        break;
                                    }
                                }
                                else
                                {
                                    state.Callback(response);
                                    break;
                                }
                            }
                        }

                        // Reached only after the loop ends, not on the early returns from the
                        // version check.
                        state.Callback = null;
                    }
                }
            }
        }

        /// <summary>
        /// Aborts the request registered for the given thread id, waits for that thread to finish,
        /// then drops its entry. An unknown or already-removed id returns immediately.
        /// </summary>
        public virtual void Cancel(int threadRequestId)
        {
            RequestControlParam control;
            lock (RequestThread)
            {
                if (!RequestThread.TryGetValue(threadRequestId, out control))
                {
                    return;
                }
            }
            // Abort and Join run outside the lock. The worker may need the lock in SendAndReceive
            // to remove its own entry, and holding the lock during Join would leave both threads
            // waiting.
            control.Request.Abort();
            // After Join the worker has exited, so no callback from it can arrive after Cancel
            // returns.
            control.RequestThread.Join();
            lock (RequestThread)
            {
                // The WebException path in SendAndReceive does not remove the entry, so it is
                // removed here.
                RequestThread.Remove(threadRequestId);
            }
        }
    }

    /// <summary>
    /// Carries everything the worker thread needs through Thread.Start's single object argument:
    /// the request, the response template, the result callback and the optional auth callback.
    /// </summary>
    public class AsynParam
    {
        public ResponseBaseParams ResponseDataType { get; private set; }

        public Request.RequestBaseParams RequestParam { get; private set; }

        /// <summary>
        /// Settable so the worker can clear it once the loop finishes.
        /// </summary>
        public ResponseReceiveCompleted Callback { get; set; }

        public RequestAuthenInfoDelegate AuthCallback { get; private set; }

        public AsynParam(Request.RequestBaseParams param, ResponseBaseParams responseDataType, ResponseReceiveCompleted callback, RequestAuthenInfoDelegate reqAuthCallback = null)
        {
            ResponseDataType = responseDataType;
            RequestParam = param;
            Callback = callback;
            AuthCallback = reqAuthCallback;
        }
    }

    /// <summary>
    /// Pairs the thread that sent a request with its HttpWebRequest, so Cancel knows which request
    /// to abort and which thread to join.
    /// </summary>
    public class RequestControlParam
    {
        public Thread RequestThread { get; set; }
        /// <summary>
        /// Replaced when the same thread registers another request while its entry is still
        /// present.
        /// </summary>
        public HttpWebRequest Request { get; set; }

        public RequestControlParam(Thread thread, HttpWebRequest request)
        {
            RequestThread = thread;
            Request = request;
        }
    }
}
