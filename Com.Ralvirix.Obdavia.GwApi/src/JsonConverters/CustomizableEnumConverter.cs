/*
 * Newtonsoft.Json converter that reads a JSON string into a CustomizableEnum, so a value that is
 * not one of the enum's members is kept as custom text instead of failing. The base ReadJson runs
 * first only to check the target type and reject a JSON null for types that cannot hold it; its
 * return value is ignored.
 */
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.JsonConverters
{
    internal class CustomizableEnumConverter<TEnum> : JsonConverterBase<CustomizableEnum<TEnum>>
        where TEnum : struct
    {
        public override bool CanConvert(Type objectType)
        {
            return base.CanConvert(objectType);
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            base.ReadJson(reader, objectType, existingValue, serializer);

            CustomizableEnum<TEnum> enumValue = null;


            switch (reader.TokenType)
            {
                case JsonToken.String:
                    {
                        // Any string is accepted here; CustomizableEnum decides between a known
                        // member and custom text, while numbers and other tokens throw below.
                        enumValue = new CustomizableEnum<TEnum>(reader.Value.ToString());
                    }
                    break;
                case JsonToken.Null:
                    {
                    }
                    break;
                default:
                    throw new JsonSerializationException("Cannot convert");
            }




            return enumValue;
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            var enumValue = value as CustomizableEnum<TEnum>;

            writer.WriteValue(enumValue.ToString());
        }
    }
}
