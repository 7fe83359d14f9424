/*
 * Same converter as EnumConverter, except that a null JSON value is read as "0" instead of
 * throwing. A missing or null enum value therefore becomes value 0.
 */
using System;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class EnumConverterDefaultsZero : JsonConverter
    {
        protected Type EnumType;

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            Object Output = Convert.ChangeType(value, EnumType);
            writer.WriteValue((int)Output);
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            String Value = (reader.Value ?? "0").ToString();

            // Unknown numbers also map to 0. For example, 7 on an enum defining 0 to 2 returns 0.
            // Non-numeric text still throws from int.Parse. EnumType must be set by a subclass
            // before any read or write.
            if (Enum.IsDefined(EnumType, int.Parse(Value)))
            {
                return Enum.Parse(EnumType, Value);
            }
            else
            {
                return Enum.Parse(EnumType, "0");
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(int);
        }
    }

}
