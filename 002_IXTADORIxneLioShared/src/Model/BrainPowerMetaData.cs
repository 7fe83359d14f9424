/*
 * Deserialized product metadata with a required integer reward; it counts as valid only when that
 * reward is above zero.
 */
using Newtonsoft.Json;

using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Model
{
    [JsonObject(MemberSerialization.OptIn)]
    public class BrainPowerMetaData : IProductMetaData
    {
        [JsonProperty("reward", Required = Required.Always)]
        public int Reward { get; set; }

        public bool IsValid()
        {
            return Reward > 0;
        }
    }
}
