/*
 * Serializes bools as the numbers 1 and 0 and reads them back leniently from integers, strings or
 * JSON booleans.
 */
using Newtonsoft.Json;
using System;
using System.Runtime;

namespace RENBETIX.Core.Converters.Newtonsoft.Json
{
    public class NewtonsoftBoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((bool)value == true ? 1 : 0);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Any nonzero integer is true, e.g. 2 gives true. Strings match "1" or "true" ignoring
            // case, so "TRUE" is true and "yes" is false. Null, floats and other tokens fall
            // through to false.
            if (reader.TokenType == JsonToken.Integer)
            {
                return (Convert.ToInt32(reader.Value) != 0);                
            }
            else if (reader.TokenType == JsonToken.String)
            {
                var stringValue = (reader.Value as string)?.ToLowerInvariant();
                return (stringValue == "1" || stringValue == "true");
            }
            else if (reader.TokenType == JsonToken.Boolean)
            {
                return (bool)reader.Value;
            }

            // Default is false
            return false;
        }

        /// <summary>
        /// Only exact bool matches, so bool? properties are not handled by this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(bool));
        }
    }
}
