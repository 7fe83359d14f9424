/*
 * Holds one achievement as read from JSON through Newtonsoft property names, plus helpers that
 * turn its fields into booleans and image addresses. Secret and Completed are integers, and any
 * positive value counts as true. The image helpers prepend a fixed base URL to a stored id.
 * GetImageId shows the real image of a secret achievement only once it is completed.
 */
using System;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class Achievement
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; } 

        [JsonProperty(PropertyName = "explanation")]
        public string Explanation { get; set; }
        
        [JsonProperty(PropertyName = "required_count")]
		public int RequiredCount { get; set; }
        
        [JsonProperty(PropertyName = "brain_power")]
		public int BrainPower { get; set; }
        
        [JsonProperty(PropertyName = "nick")]
		public string Nick { get; set; }
        
        [JsonProperty(PropertyName = "current_count")]
		public int CurrentCount { get; set; }
        
        [JsonProperty(PropertyName = "completed")]
		public int Completed { get; set; }
        
        [JsonProperty(PropertyName = "secret")]
		public int Secret { get; set; }
        
        [JsonProperty(PropertyName = "image_id")]
		public string ImageId { get; set; }
        
        [JsonProperty(PropertyName = "updated")]
		public DateTime Updated { get; set; }
        
        [JsonProperty(PropertyName = "completed_by_fraction")]
		public float CompletedByFraction { get; set; }

        [JsonProperty(PropertyName = "category")]
        public AchievementCategory Category { get; set; }
        
        [JsonProperty(PropertyName = "reward_url")]
		public string RewardUrl { get; set; }

        [JsonProperty(PropertyName = "image_ad_url")]
        public string ImageAdUrl { get; set; }
        
        #region Methods
        public bool IsSecret() => Secret > 0;

        public bool IsCompleted() => Completed > 0;

        public bool IsReward() => !string.IsNullOrEmpty(RewardUrl);

        public bool HasAdImageUrl() => !string.IsNullOrEmpty(ImageAdUrl);

        /// <summary>
        /// Example: Secret=1 and Completed=0 give the base URL plus the fixed placeholder path.
        /// Secret=0, or Completed=1, gives the base URL plus ImageId. A null ImageId concatenates
        /// as empty, which leaves only the base URL.
        /// </summary>
        public string GetImageId() => "http://res.cloudinary.com/example-cloud/image/upload/" + ((!IsSecret() || IsCompleted()) ? ImageId : "achievements/achievements_000.jpg");

        public string GetImageAdId() => "http://res.cloudinary.com/example-cloud/image/upload/" + ImageAdUrl;
        #endregion
    }
}
