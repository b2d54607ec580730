// Stand-in for anysdk.AnySDKUtil (AnySDK framework): reads the JSON object that a listener message carries.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace anysdk
{
    public static class AnySDKUtil
    {
        public static Dictionary<string, string> stringToDictionary(string msg)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(msg))
                return result;
            foreach (KeyValuePair<string, JToken> pair in JObject.Parse(msg))
                result[pair.Key] = pair.Value.Type == JTokenType.String ? (string)pair.Value : pair.Value.ToString(Newtonsoft.Json.Formatting.None);
            return result;
        }
    }
}
