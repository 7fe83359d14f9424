/*
 * A state-saving pager adapter over a fixed list of fragments that also supplies tab titles from
 * each fragment's view model. The page count starts at the list size and can be changed later
 * through SetCount.
 */
using Android.Support.V4.App;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Android.Controls {

    public class FragmentTextAdapter : FragmentStatePagerAdapter, ITitleProvider {
        private readonly List<FragmentBase> _fragments;
        private int _count;

        public override void DestroyItem(View container, int position, Java.Lang.Object @object)
        {
            base.DestroyItem(container, position, @object);
        }

        public void OnDestroyView()
        {
            // Calls OnDestroy directly on every fragment in the list, including those not
            // currently shown.
            foreach (FragmentBase  fragment in _fragments)
            {
                fragment.OnDestroy();
            }
        }

        public FragmentTextAdapter(FragmentManager fm, List<FragmentBase> fragments)
            : base(fm) {
            _fragments = fragments;
            _count = _fragments.Count;
        }

        public override Fragment GetItem(int position) => _fragments[position];

        public override int Count => _count;

        public string GetTitle(int position) {
            var viewModel = (_fragments[position].ViewModel as BaseViewModel);
            // Used when the fragment's view model is not a BaseViewModel; in either case the title
            // is upper-cased with the current culture.
            string title = "View";
            if (viewModel != null)
                title = viewModel.Title.ToString();
            return title.ToUpper();
        }

        public void SetCount(int count) {
            // Values outside 1 to 10 are ignored without notice, so 0 or 11 leaves the count
            // unchanged and sends no change notification.
            if (count > 0 && count <= 10) {
                _count = count;
                NotifyDataSetChanged();
            }
        }
    }
}
