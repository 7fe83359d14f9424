/*
 * Friends fragment that uses FriendsViewBase with FriendsViewModel and adds nothing of its own.
 */
using Android.OS;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class FriendsView : FriendsViewBase<FriendsViewModel>
    {
    }
}
