/*
 * Json.NET support for AdOpenedData, which records an entry point, an ad type and a UTC timestamp
 * packed as a long. AddConverter installs the converter in the global default settings. The
 * converter then writes the three fields as an object and reads them back. Values that are missing
 * or default read back as null.
 */
using System;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.CrossCore;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model
{
    public static class AdOpenedDataConverterUtils
    {
        public static void AddConverter()
        {
            // Assigning DefaultSettings replaces any earlier default settings factory, so other
            // global converters or options set the same way are dropped.
            JsonConvert.DefaultSettings = () => {
                var settings = new JsonSerializerSettings();
                settings.Converters.Add(new AdOpenedDataConverter());
                return settings;
            };
        }
    }

    internal class AdOpenedDataConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(AdOpenedData) || objectType == typeof(AdOpenedData?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A missing adType property falls back to InterstitialResumeGame.
            var adType = AdType.InterstitialResumeGame;
            var binaryTime = 0L;
            String entryPoint = null;

            while (reader.Read()) {
                // Reading stops at the first token that is not a property name, normally the
                // closing EndObject.
                if (reader.TokenType != JsonToken.PropertyName) {
                    break;
                }

                var prop = (String)reader.Value;
                if (!reader.Read()) {
                    break;
                }

                switch (prop) {
                    case "binaryTime":
                        binaryTime = serializer.Deserialize<long>(reader);
                        break;
                    case "entryPoint":
                        entryPoint = serializer.Deserialize<String>(reader);
                        break;
                    case "adType":
                        adType = serializer.Deserialize<AdType>(reader);
                        break;
                }
            }

            // The result is null unless both a non-zero time and a non-empty entry point were
            // read. So a default struct, whose time is 0 and entry point null, round-trips to
            // null.
            return binaryTime != 0 && !String.IsNullOrEmpty(entryPoint) ? 
                (object) new AdOpenedData(entryPoint, adType, binaryTime) : 
                null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var adOpenedData = (AdOpenedData) value;

            writer.WriteStartObject();
            writer.WritePropertyName("binaryTime");
            serializer.Serialize(writer, adOpenedData.binaryTime);
            writer.WritePropertyName("entryPoint");
            serializer.Serialize(writer, adOpenedData.entryPoint);
            writer.WritePropertyName("adType");
            // adType is written as its name, for example "InterstitialGameOver". ReadJson's
            // Deserialize<AdType> parses that name back.
            serializer.Serialize(writer, adOpenedData.adType.ToString());
            writer.WriteEndObject();
        }
    }

    public struct AdOpenedData
    {
        public readonly long binaryTime;
        public readonly String entryPoint;
        public readonly AdType adType;

        public AdOpenedData(string entryPoint, AdType adType, long? binaryTime=null)
        {
            // When no time is passed, the current UTC time is packed with ToBinary. StartTime
            // unpacks it with FromBinary, which keeps the Utc kind.
            this.binaryTime = binaryTime ?? DateTime.UtcNow.ToBinary();
            this.entryPoint = entryPoint;
            this.adType = adType;
        }

        public DateTime StartTime { get => DateTime.FromBinary(binaryTime); }
    }
}
