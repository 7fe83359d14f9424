/*
 * Presents the View_GameOptionsDialogView layout and copies the game's PGN to the system clipboard
 * on request. After the base OnViewCreated it subscribes weakly to the view model's
 * ExportToClipboardRequested event; each raise reads ViewModel.PGN at that moment and stores it as
 * a plain-text clip.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.WeakSubscription;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Binding.BindingContext;
using Android.Content;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class GameOptionsDialogView : FragmentBase<GameOptionsDialogViewModel>, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // base call needed to call ViewCreated method
            // ReSharper disable once RedundantCall
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.View_GameOptionsDialogView, null);
        }

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// A weak subscription, so the view model's event does not keep this fragment alive.
			ViewModel.ExportToClipboardRequested.WeakSubscribe(ExportToClipboard);
		}

        private void ExportToClipboard(object sender, System.EventArgs eventArgs)
		{
			ClipboardManager clipboard = (ClipboardManager)Activity.GetSystemService(Context.ClipboardService);
			// Replaces whatever clip was there; "PGN" is only the clip's label.
			clipboard.PrimaryClip = ClipData.NewPlainText("PGN", ViewModel.PGN);
        }
    }
}
