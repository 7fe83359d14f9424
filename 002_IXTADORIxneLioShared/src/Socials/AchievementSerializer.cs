/*
 * Turns achievements to and from JSON with Newtonsoft.Json, either as a whole sequence or one at a
 * time. The deserializers catch every exception, so malformed input gives a fallback value instead
 * of an error for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class AchievementSerializer
    {
        public static string Serialize(IEnumerable<Achievement> achievements)
        {
            return JsonConvert.SerializeObject(achievements);
        }

        public static IEnumerable<Achievement> Deserialize(string serializedAchievements)
        {
            // A null string throws inside Json.NET and so also yields the empty sequence. The JSON
            // text null, however, parses cleanly and returns null.
            try
            {
                var result = JsonConvert.DeserializeObject<IEnumerable<Achievement>>(serializedAchievements);
                return result;
            }
            catch (Exception)
            {
                // if cannot deserialize, just return empty list (backwards compatibility)
                return Enumerable.Empty<Achievement>();
            }
        }

        public static string Serialize(Achievement achievement)
        {
            return JsonConvert.SerializeObject(achievement);
        }

        public static Achievement DeserializeAchievement(string serializedAchievement)
        {
            // Same fallback as the sequence version, but here the fallback is null, so callers
            // must check for it.
            try
            {
                var result = JsonConvert.DeserializeObject<Achievement>(serializedAchievement);
                return result;
            }
            catch (Exception)
            {
                // if cannot deserialize, just return null (backwards compatibility)
                return null;
            }
        }
    }
}
