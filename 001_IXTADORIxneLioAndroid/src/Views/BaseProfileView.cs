/*
 * Base for profile-form fragments. OnCreateView inflates the subclass's layout through the binding
 * inflater. It then makes the root layout a click target whose taps run CloseKeyboard through a
 * stored action. Subclasses pass the inflated view to the Set…OnErrorClickAction helpers, which
 * link a ValidatedEditText's error icon to a fixed key. ValidatedEditTextClicked forwards that key
 * to the view model when it implements IOnErrorDrawableClick. The helpers need the view returned
 * by OnCreateView, so subclasses call them after the base call.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public abstract class BaseProfileView : FragmentBase, View.IOnClickListener
    {
        /// <summary>
        /// Assigned in OnCreateView just after the listener is registered; the null-conditional
        /// call in OnClick covers any call before that.
        /// </summary>
        private Action OnRootLayoutClick;

        /// <summary>
        /// Layout resource id each subclass supplies; OnCreateView inflates it.
        /// </summary>
        protected abstract int GetLayoutResource();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated with a null parent, so the view is not attached here; the caller attaches
            // the returned view.
            var v = this.BindingInflate(GetLayoutResource(), null);

            // The layout must contain a RelativeLayout with id root_layout; if it is missing,
            // FindViewById returns null and the next line throws.
            var rootLayout = v.FindViewById<RelativeLayout>(Resource.Id.root_layout);
            rootLayout.SetOnClickListener(this);

            OnRootLayoutClick = CloseKeyboard;
            return v;
        }

        /// <summary>
        /// Does nothing when the view model does not implement IOnErrorDrawableClick; the key tells
        /// the view model which field's error icon was tapped.
        /// </summary>
        protected void ValidatedEditTextClicked(string key)
        {
            if (ViewModel is IOnErrorDrawableClick)
            {
                ((IOnErrorDrawableClick) ViewModel).OnErrorDrawableClicked(key);
            }
        }

        /// <summary>
        /// Looks the field up inside the given view; the lambda captures key, so each field reports
        /// its own key.
        /// </summary>
        private void SetOnErrorClickAction(View view, int viewId, string key)
        {
            view.FindViewById<ValidatedEditText>(viewId)
                .SetOnErrorClickAction(() =>
                {
                    ValidatedEditTextClicked(key);
                });
        }

        protected void SetEmailOnErrorClickAction(View view, int viewId)
        {
            SetOnErrorClickAction(view, viewId, "Email");
        }

        protected void SetNicknameOnErrorClickAction(View view, int viewId)
        {
            SetOnErrorClickAction(view, viewId, "Nickname");
        }

        protected void SetYearOnErrorClickAction(View view, int viewId)
        {
            SetOnErrorClickAction(view, viewId, "Year");
        }

        /// <summary>
        /// Taps on the root layout, registered in OnCreateView, arrive here and run the stored
        /// action.
        /// </summary>
        public void OnClick(View v)
        {
            OnRootLayoutClick?.Invoke();
        }
    }
}
