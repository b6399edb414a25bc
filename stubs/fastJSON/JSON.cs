// Stands in for fastJSON's JSON.Parse, on Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace fastJSON
{
    public static class JSON
    {
        /// <summary>
        /// Objects as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, whole numbers
        /// as long, other numbers as double, strings as they are (no date guessing).
        /// </summary>
        public static object Parse(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return ToPlain(JToken.ReadFrom(reader));
            }
        }

        private static object ToPlain(JToken token)
        {
            if (token is JObject obj)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JProperty p in obj.Properties())
                {
                    dict[p.Name] = ToPlain(p.Value);
                }
                return dict;
            }
            if (token is JArray array)
            {
                List<object> list = new List<object>();
                foreach (JToken item in array)
                {
                    list.Add(ToPlain(item));
                }
                return list;
            }
            return ((JValue)token).Value;
        }
    }
}
