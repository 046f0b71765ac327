/*
 * Decodes a byte array as UTF-8 text and deserializes it with Json.NET into the requested type.
 */
using System.Text;
using Newtonsoft.Json;

namespace DataLoader.Extensions
{
    public static class JsonExtension
    {
        public static Value JsonDeserialize<Value>(this byte[] json)
        {
            return JsonConvert.DeserializeObject<Value>(new UTF8Encoding().GetString(json));
        }
    }
}
