/*
 * Collection counterpart of AchievementModelStateConverter: turns a sequence of Achievement
 * objects into a string and back through AchievementSerializer for view model state.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class AchievementsModelStateConverter : IViewModelStateConverter
    {
        public string ConvertToString(object value)
        {
            return AchievementSerializer.Serialize((IEnumerable<Achievement>) value);
        }

        public object ConvertFromString(string value)
        {
            return AchievementSerializer.Deserialize(value);
        }
    }
}
