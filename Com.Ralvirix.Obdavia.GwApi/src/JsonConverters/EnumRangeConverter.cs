/*
 * Converter that reads a single JSON string into a List of TEnum holding at most one member. The
 * base check is made against TEnum, a non-nullable struct, so a JSON null is rejected there with a
 * JsonSerializationException. A string is parsed with CustomizableEnum and only a recognised
 * member is added.
 */
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.JsonConverters
{
    internal class EnumRangeConverter<TEnum> : JsonConverterBase<TEnum>
        where TEnum : struct
    {
        /// <inheritdoc/>
        public override bool CanConvert(Type objectType)
        {
            return base.CanConvert(objectType);
        }

        /// <inheritdoc/>
        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            base.ReadJson(reader, typeof(TEnum), existingValue, serializer);

            var ret = new List<TEnum>();

            switch (reader.TokenType)
            {
                case JsonToken.String:
                    {
                        var enumValue = new CustomizableEnum<TEnum>(reader.Value.ToString());
                        if (enumValue.EnumValue == null)
                        {
                            // Unknown text gives an empty list instead of an error: for an enum
                            // with members A and B, the string C becomes custom text, EnumValue is
                            // null, and the list stays empty.
                            return ret;
                        }
                        ret.Add(enumValue.EnumValue.Value);
                    }
                    break;
                case JsonToken.Null:
                    {
                    }
                    break;
                default:
                    throw new JsonSerializationException("Cannot convert");
            }

            return ret;
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            var range = value as CustomizableEnum<TEnum>;


            writer.WriteValue(range.ToString());
        }
    }
}
