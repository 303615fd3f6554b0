#if !BESTHTTP_DISABLE_ALTERNATE_SSL && (!UNITY_WEBGL || UNITY_EDITOR)
#define ENABLE_HTTP2
#endif

using BestHTTP.Extensions;
using System.Security;
using System.Security.Cryptography.X509Certificates;

#if BESTHTTP_WITH_STATS
using BestHTTP.Statistics;
#endif

namespace BestHTTP
{
    internal enum HTTPConnectionStates
    {
        Initial,
        Processing,
        Redirected,
        Upgraded,
        WaitForProtocolShutdown,
        WaitForRecycle,
        Free,

        AbortRequested,
        TimedOut,
        Closed
    }

    delegate void HTTPConnectionRecycledDelegate(ConnectionBase conn);
}
