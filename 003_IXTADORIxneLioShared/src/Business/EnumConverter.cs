/*
 * Base Newtonsoft converter that writes an enum as its integer value and reads a number back into
 * the enum type that a subclass stores in EnumType.
 */
using System;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class EnumConverter : JsonConverter
    {
        protected Type EnumType;

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            Object Output = Convert.ChangeType(value, EnumType);
            writer.WriteValue((int)Output);
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            String Value = reader.Value.ToString();

            // A number not defined in EnumType falls back to value 0. For example, 7 on an enum
            // defining only 0 to 2 returns 0. A null token throws from ToString, and non-numeric
            // text throws from int.Parse.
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
            // Matches only int, so on enum properties it takes effect through a JsonConverter
            // attribute.
            return objectType == typeof(int);
        }
    }

}
