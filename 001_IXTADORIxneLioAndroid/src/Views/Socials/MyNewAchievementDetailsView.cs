/*
 * Achievement detail view that is also marked as an IChildView and otherwise inherits everything.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class MyNewAchievementDetailsView : MyAchievementDetailsViewBase, IChildView
    {
    }
}
