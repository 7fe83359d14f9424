/*
 * Exposes MvxAdapter's protected GetBindableView as a public method, so code holding the adapter
 * as ICustomMvxAdapter can build or rebind an item view for any data context and template id.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.CrossCore.Converters;


namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class CustomMvxAdapter : MvxAdapter, ICustomMvxAdapter
    {
        public CustomMvxAdapter(Context context) : base(context)
        {
        }

        public CustomMvxAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context,
            bindingContext)
        {
        }

        protected CustomMvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Declared new, so it hides rather than overrides, and the call goes straight to
        /// MvxAdapter's implementation, bypassing subclass overrides.
        /// </summary>
        public new View GetBindableView(View convertView, object dataContext, int templateId)
        {
            return base.GetBindableView(convertView, dataContext, templateId);
        }
    }
} 
