/*
 * An internal class holding nothing but an empty parameterless constructor, so creating it has no
 * effect beyond the allocation.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Controls {
    class ScoresListView {
        public ScoresListView() {

        }
    }
}
