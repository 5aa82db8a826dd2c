/*
 * Turns a JSON string into an object of type T using DataContractJsonSerializer.
 */
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    public static class JsonDeserializer
    {       
        public static T DeserializeJsonString<T>(string json)
        {
            // Encoding.Unicode gives UTF-16 little-endian bytes, one of the encodings the
            // serializer reads; a null json makes GetBytes throw ArgumentNullException.
            using (var stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                // The simple dictionary format reads dictionaries as plain objects such as
                // {"a":"1"} instead of arrays of Key/Value entries.
                var settings = new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true };
                var ser = new DataContractJsonSerializer(typeof(T), settings);

                return (T)ser.ReadObject(stream);
            }
        }
    }
}
