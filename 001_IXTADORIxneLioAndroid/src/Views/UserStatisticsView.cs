/*
 * Inflates the user statistics layout. Only when the view model already has UserStatistics does it
 * call Start, on a thread-pool thread, so the work does not block view creation on the UI thread.
 */
#region

using System.Threading;
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class UserStatisticsView:FragmentBase<UserStatisticsViewModel> {

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			View bind = this.BindingInflate(Resource.Layout.user_statistics, null);
			if (this.ViewModel.UserStatistics != null)
				ThreadPool.QueueUserWorkItem(o => this.ViewModel.Start());

			return bind;
		}


	}
}
