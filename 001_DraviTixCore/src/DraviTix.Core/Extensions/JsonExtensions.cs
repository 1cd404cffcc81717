/*
 * Serializes objects to JSON and parses JSON strings into a given type with Newtonsoft.Json
 * default settings.
 */
using Newtonsoft.Json;

namespace DraviTix.Core.Extensions
{
    public static class JsonExtensions
    {  
        public static string ToJson(this object obj)
            => JsonConvert.SerializeObject(obj);

        public static T JsonAs<T>(this string str)
            => JsonConvert.DeserializeObject<T>(str);
    }
}
