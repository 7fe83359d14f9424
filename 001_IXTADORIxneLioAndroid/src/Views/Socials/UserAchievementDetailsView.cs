/*
 * Achievement detail view that uses AchievementDetailsViewBase unchanged, without sharing.
 */
using Android.Content;
using Android.OS;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class UserAchievementDetailsView : AchievementDetailsViewBase
    {
    }
}
