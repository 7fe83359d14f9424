/*
 * Concrete detail view that takes all its behaviour from MyAchievementDetailsViewBase unchanged.
 */
using Android.Content;
using Android.OS;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class MyAchievementDetailsView : MyAchievementDetailsViewBase
    {
    }
}
