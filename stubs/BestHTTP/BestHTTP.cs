// Stand-in for the parts of the BestHTTP library that src/BestHTTP names but does not hold: types and namespaces only, no behaviour.
namespace BestHTTP
{
	public class HTTPRequest { }
	public class HTTPResponse { }
	public class ConnectionBase { }
}

// A namespace exists for a using directive only if it holds a type.
namespace BestHTTP.Extensions { internal class Placeholder { } }
namespace BestHTTP.Cookies { internal class Placeholder { } }
namespace BestHTTP.Authentication { internal class Placeholder { } }
