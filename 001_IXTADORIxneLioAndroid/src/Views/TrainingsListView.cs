/*
 * Shows the list of trainings. When the view model names a difficulty, it scrolls so that
 * difficulty's header sits at the top. The scroll waits 100 ms on a thread-pool thread and then
 * runs on the UI thread, where list views must be changed.
 */
namespace IXTADOR.IxneLio.Android.Views
{
    using global::Android.OS;
    using global::Android.Views;
    using IXTADOR.IxneLio.Android.Controls.Adapters;
    using IXTADOR.IxneLio.Android.Views.Base;
    using IXTADOR.IxneLio.Shared.Model;
    using IXTADOR.IxneLio.Shared.ViewModels;
    using System.Threading;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.Views;

    public class TrainingsListView : FragmentBase<TrainingsListViewModel>
    {
        MvxListView trainingListView;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.TrainingsListView, null);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            trainingListView = view.FindViewById<MvxListView>(Resource.Id.trainingListView);
            // The scroll is skipped when no difficulty is set or when the adapter is another type,
            // because GetHeaderPosition belongs to TrainingsMvxListViewAdapter.
            if (ViewModel.ScrollToDificulty != TrainingDifficulty.undefined && trainingListView.Adapter is TrainingsMvxListViewAdapter)
            {
                var position = (trainingListView.Adapter as TrainingsMvxListViewAdapter).GetHeaderPosition(ViewModel.ScrollToDificulty);
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Thread.Sleep(100);
                    // Activity is null once the fragment is detached, and in that case the scroll
                    // is dropped.
                    Activity?.RunOnUiThread(() =>
                    {
                        trainingListView.SetSelectionFromTop(position, 0);
                    });
                });
            }
        }
    }
}
