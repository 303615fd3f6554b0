using System;
using System.Collections.Generic;
using System.Threading;

using BestHTTP.Authentication;
using BestHTTP.Cookies;
using BestHTTP.Extensions;

namespace BestHTTP
{
    /// <summary>
    /// Possible HTTP request methods.
    /// </summary>
    public enum HTTPMethods : byte
    {
        /// <summary>
        /// Get HTTP method.
        /// </summary>
        Get,

        /// <summary>
        /// Head HTTP method.
        /// </summary>
        Head,

        /// <summary>
        /// Post HTTP method.
        /// </summary>
        Post,

        /// <summary>
        /// Put HTTP method.
        /// </summary>
        Put,

        /// <summary>
        /// Delete HTTP method.
        /// </summary>
        Delete,

        /// <summary>
        /// Patch HTTP method.
        /// </summary>
        Patch
    }

    /// <summary>
    /// States of the HTTPRequest.
    /// </summary>
    public enum HTTPRequestStates
    {
        /// <summary>
        /// Initial state, before queued for processing.
        /// </summary>
        Initial,

        /// <summary>
        /// The request is queued for processing.
        /// </summary>
        Queued,

        /// <summary>
        /// The request is being processed.
        /// </summary>
        Processing,

        /// <summary>
        /// The request is finished, the response is successfully received. It doesn't mean that the server returned with a successfull status code!
        /// It is possible that no TCP connection could be established. If the plugin failed to process the response property will be null!
        /// </summary>
        Finished,

        /// <summary>
        /// Error states. Completed with errors.
        /// </summary>
        Error,

        /// <summary>
        /// Processing is aborted. It doesn't mean that the server started to process it too! Note, that it is possible to still receive the
        ///     result or error state if the server was processing the request before the abortion
        /// </summary>
        Aborted,

        /// <summary>
        /// The request doesn't processed in the given time. (ConnectTimeout)
        /// </summary>
        ConnectionTimedOut,

        /// <summary>
        /// Complete, but the client doesn't received the server's response in the given time. (Timeout)
        /// </summary>
        TimedOut
    }

    #region Callback Declerations

    /// <summary>
    /// Called when an HTTPRequest is redirected. It's called before the redirection is processed so you have an opportunity to cancle it.
    /// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);

    /// <summary>
    /// Called just before HTTPManager tries to send the request. It's for adding/modifying/removing headers or the body.
    /// </summary>
    public delegate void OnBeforeHeaderSendDelegate(HTTPRequest req);

    /// <summary>
    /// Called when the response completely received.
    /// </summary>
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    /// <summary>
    /// Called while enumerating the headers set in a request.
    /// </summary>
    public delegate void OnHeaderEnumerationDelegate(string header, List<string> values);

    /// <summary>
    /// Type of the callback used to send download progress notifications.
    /// </summary>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

    /// <summary>
    /// Type of the callback used to send upload progress notifications.
    /// </summary>
    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
    #endregion
}
