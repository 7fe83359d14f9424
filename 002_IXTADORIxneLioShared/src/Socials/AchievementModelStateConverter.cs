/*
 * Lets the view model state mechanism store a single Achievement as a string and restore it, with
 * AchievementSerializer doing both directions.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class AchievementModelStateConverter : IViewModelStateConverter
    {
        public string ConvertToString(object value)
        {
            return AchievementSerializer.Serialize((Achievement) value);
        }

        public object ConvertFromString(string value)
        {
            return AchievementSerializer.DeserializeAchievement(value);
        }
    }
}
