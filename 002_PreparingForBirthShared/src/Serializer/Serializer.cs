/*
 * Thin static wrappers around Json.NET's JsonConvert with its default settings, for converting
 * objects to and from JSON text.
 */
using Newtonsoft.Json;

namespace PreparingForBirth.Shared.Serializer
{
    public class Serializer
    {
        public static string SerializeToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T DeserializeJson<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
