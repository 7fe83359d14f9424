/*
 * Presents the View_Lose layout as a fragment with MvvmCross bindings to its data context and adds
 * no behaviour of its own.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class LoseView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // base call needed to call ViewCreated method
            // ReSharper disable once RedundantCall
            base.OnCreateView(inflater, container, savedInstanceState);
            // Null root: the fragment host attaches the returned view.
            return this.BindingInflate(Resource.Layout.View_Lose, null);
        }
    }
}
