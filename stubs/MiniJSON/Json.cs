// Stand-in for MiniJSON: hands the parsing to Newtonsoft.Json and returns MiniJSON's shapes (Dictionary<string, object>, List<object>, bool, long, double, string, null).
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			// Strings stay strings: Newtonsoft would otherwise turn date-like text into DateTime.
			JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
			return ToPlain(JToken.ReadFrom(reader));
		}

		static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object: return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
				case JTokenType.Array: return token.Select(ToPlain).ToList();
				default: return ((JValue)token).Value;
			}
		}
	}
}
