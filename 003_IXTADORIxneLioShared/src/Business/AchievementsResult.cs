/*
 * Wraps a service result that holds a JSON list of achievements. The list starts empty, so
 * AnyCompletedAchievements returns false rather than throwing, unless the property is later set to
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class AchievementsResult : ServiceResult
    {
        public AchievementsResult() 
        {
            Achievements = new List<Achievement>();
        }

        [JsonProperty(PropertyName = "achievements")]
        public List<Achievement> Achievements { get; set; }

        public bool AnyCompletedAchievements()
        {
            return Achievements.Any(a => a.IsCompleted());
        }
    }
}
