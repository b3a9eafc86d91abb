/*
 * Json.NET parses the text into a token tree, and ToObject then walks that tree recursively,
 * turning every token into a plain dictionary, list or value. Deserialize itself only handles null
 * input and reader errors.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DRAVATRO.MiniJSON
{
    /// <summary>
    /// Reads JSON text into plain objects: objects as Dictionary&lt;string, object&gt;, arrays as
    /// List&lt;object&gt;, whole numbers as long, other numbers as double, and text that is not
    /// JSON as null.
    /// </summary>
    public static class Json
    {
        public static object Deserialize(string i_Json)
        {
            if (i_Json == null)
                return null;

            try
            {
                JsonTextReader l_reader = new JsonTextReader(new StringReader(i_Json));
                // Keeps date-like strings as strings; Json.NET's default would turn ISO date text
                // into DateTime values.
                l_reader.DateParseHandling = DateParseHandling.None;
                return ToObject(JToken.ReadFrom(l_reader));
            }
            catch (JsonReaderException)
            {
                // Malformed text returns null, the same as null input, so a caller cannot tell the
                // two apart.
                return null;
            }
        }

        static object ToObject(JToken i_Token)
        {
            switch (i_Token.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> l_object = new Dictionary<string, object>();
                    // Each value is converted recursively, so nested objects and arrays become
                    // nested dictionaries and lists.
                    foreach (JProperty l_property in ((JObject)i_Token).Properties())
                        l_object[l_property.Name] = ToObject(l_property.Value);
                    return l_object;
                case JTokenType.Array:
                    List<object> l_array = new List<object>();
                    foreach (JToken l_item in (JArray)i_Token)
                        l_array.Add(ToObject(l_item));
                    return l_array;
                case JTokenType.Integer:
                    return i_Token.Value<long>();
                case JTokenType.Float:
                    return i_Token.Value<double>();
                default:
                    // Strings and booleans end up here. A JSON null is a JValue whose Value is
                    // null, so it comes back as null.
                    return ((JValue)i_Token).Value;
            }
        }
    }
}
