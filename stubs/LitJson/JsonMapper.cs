// Stand-in for LitJSON (LitJson.dll): JsonMapper maps JSON text onto the public fields and properties of the caller's
// classes by name (numbers, strings, bools, arrays, List<T>, Dictionary<string,T>) and writes them back; the parsing and
// writing are handed to Newtonsoft.Json.
using Newtonsoft.Json;

namespace LitJson
{
	public class JsonMapper
	{
		public static T ToObject<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }

		public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj); }
	}
}
