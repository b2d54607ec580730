// Stand-in for the MiniJSON script (jsonEncode/jsonDecode over Hashtable and ArrayList) that the plot animation files use under the namespace PlotAnimation; the work is handed to Newtonsoft.Json.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlotAnimation
{
    public class MiniJSON
    {
        /// <summary>
        /// Objects become Hashtable, arrays ArrayList, numbers double, and strings, booleans and
        /// null stay as they are. Returns null when the text is not valid JSON.
        /// </summary>
        public static object jsonDecode(string json)
        {
            if (json == null)
            {
                return null;
            }
            JToken token;
            try
            {
                // Date-like strings stay strings.
                JsonTextReader reader = new JsonTextReader(new StringReader(json));
                reader.DateParseHandling = DateParseHandling.None;
                token = JToken.ReadFrom(reader);
            }
            catch (JsonReaderException)
            {
                return null;
            }
            return ToPlain(token);
        }

        /// <summary>
        /// Encodes Hashtables, dictionaries, lists, strings, numbers, booleans and null. Returns null
        /// when the value cannot be encoded.
        /// </summary>
        public static string jsonEncode(object json)
        {
            try
            {
                return JsonConvert.SerializeObject(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Hashtable table = new Hashtable();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        table[property.Name] = ToPlain(property.Value);
                    }
                    return table;
                case JTokenType.Array:
                    ArrayList list = new ArrayList();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(ToPlain(item));
                    }
                    return list;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Boolean:
                    return token.Value<bool>();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return token.Value<string>();
            }
        }
    }
}
