/*
 * Adds a name, start and end times, an active flag and a description to the base model, each read
 * and written by Json.NET under a lower-case JSON key.
 */
using Newtonsoft.Json;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class BaseCompetition : BaseModel
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "start")]
        public DateTime Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public DateTime End { get; set; }

        [JsonProperty(PropertyName = "active")]
        public bool Active { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
