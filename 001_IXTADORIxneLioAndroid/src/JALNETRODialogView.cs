/*
 * A ChoiceDialogView whose only change is supplying the JALNETRODialogSection layout.
 */
using Android.OS;
using Cirrious.MvvmCross.Binding.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android
{
	public class JALNETRODialogView : ChoiceDialogView
    {
        public override int LayoutResource() => Resource.Layout.JALNETRODialogSection;
	}
}
