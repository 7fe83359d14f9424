/*
 * Renders a bound collection as plain child views of a LinearLayout, without scrolling or view
 * reuse. Repeater owns a RepeaterAdapter, and its ItemTemplateId and ItemsSource properties pass
 * straight through to it. Whenever the adapter is told the data changed, it disposes all current
 * children and adds one RepeaterItemView per item. Each item view inflates the template with its
 * own binding context, whose DataContext is that item. Item views let go of their DataContext
 * while off the window and restore it when attached again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class Repeater : LinearLayout
    {
        /// <summary>
        /// Created by every constructor except the JNI handle one, which leaves it null.
        /// </summary>
        public MvxAdapter adapter;

        public int ItemTemplateId
        {
            get { return adapter.ItemTemplateId; }
            set { adapter.ItemTemplateId = value; }
        }

        /// <summary>
        /// The attribute asks MvvmCross to set this to null once bindings are torn down; the value
        /// itself is stored in the adapter, not in the Repeater.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get { return adapter.ItemsSource; }
            set { adapter.ItemsSource = value; }
        }

        protected Repeater(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Repeater(Context context) : base(context)
        {
            adapter = new RepeaterAdapter(this, context);
        }

        public Repeater(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            adapter = new RepeaterAdapter(this, context);

            // Reads the item layout id from the XML attributes; a template id of 0 or less makes
            // the adapter add no children.
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            ItemTemplateId = itemTemplateId;
        }

        public Repeater(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            adapter = new RepeaterAdapter(this, context);

            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            ItemTemplateId = itemTemplateId;
        }

        /// <summary>
        /// Disposes the adapter along with the view, since the Repeater is the adapter's only
        /// holder here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                adapter.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class RepeaterAdapter : MvxAdapter
    {
        private readonly Repeater repeater;
        private readonly IMvxAndroidBindingContext mvxAndroidBindingContext;

        public RepeaterAdapter(Repeater repeater, Context context) : base(context)
        {
            this.repeater = repeater;
            // Captures the binding context that is current while the Repeater is being built; its
            // LayoutInflater is reused for every item view.
            mvxAndroidBindingContext = MvxAndroidBindingContextHelpers.Current();
        }

        public override void NotifyDataSetChanged()
        {
            // Existing children are removed before rebuilding, so every change recreates all item
            // views rather than updating them; a list of n items costs n inflations each time.
            Clear();

            if (ItemTemplateId > 0 && ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    repeater.AddView(new RepeaterItemView(Context, mvxAndroidBindingContext.LayoutInflater, item, ItemTemplateId));
                }
            }
            // The base call still notifies registered data set observers after the children are
            // rebuilt.
            base.NotifyDataSetChanged();
        }

        /// <summary>
        /// Rebuilds every child for any collection change, whether it is an add, a remove or a
        /// reset.
        /// </summary>
        protected override void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Clear();
            if (ItemTemplateId > 0)
            {
                foreach (var item in ItemsSource)
                {
                    repeater.AddView(new RepeaterItemView(Context, mvxAndroidBindingContext.LayoutInflater, item, ItemTemplateId));
                }
            }
        }

        private void Clear()
        {
            // Children are copied out first because RemoveAllViews empties the list that
            // GetChildAt reads from; each view is disposed only after it has been detached.
            var views = new List<View>();
            for (int index = 0; index < repeater.ChildCount; index++)
            {
                views.Add(repeater.GetChildAt(index));
            }
            repeater.RemoveAllViews();
            foreach (var view in views)
            {
                view.Dispose();
            }
            views = null;
			System.GC.Collect ();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the DataContext of the binding context captured at construction.
                mvxAndroidBindingContext.DataContext = null;
            }
            
            base.Dispose(disposing);
        }
    }

    public class RepeaterItemView : FrameLayout, IMvxBindingContextOwner
    {
        private object _cachedDataContext;
        private bool _isAttachedToWindow;
        private readonly int _templateId;
        private readonly IMvxAndroidBindingContext _bindingContext;

        public int TemplateId
        {
            get { return _templateId; }
        }

        protected IMvxAndroidBindingContext AndroidBindingContext
        {
            get { return _bindingContext; }
        }

        public IMvxBindingContext BindingContext
        {
            get { return _bindingContext; }
            // The binding context is fixed at construction; assigning to it throws.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected View Content
        {
            get { return FirstChild; }
        }

        public object DataContext
        {
            get { return _bindingContext.DataContext; }
            set
            {
                if (_isAttachedToWindow)
                {
                    _bindingContext.DataContext = value;
                }
                else
                {
                    // While detached, the value waits in _cachedDataContext and the live context
                    // is cleared, so bindings do not update views that are off the window;
                    // OnAttachedToWindow applies the value later.
                    _cachedDataContext = value;
                    if (_bindingContext.DataContext == null)
                        return;
                    _bindingContext.DataContext = null;
                }
            }
        }

        protected virtual View FirstChild
        {
            get
            {
                if (ChildCount == 0)
                    return null;
                return GetChildAt(0);
            }
        }

        /// <summary>
        /// The item is passed straight into the new binding context, so it is already set when
        /// BindingInflate binds the template, before the view is ever attached.
        /// </summary>
        public RepeaterItemView(Context context, IMvxLayoutInflater layoutInflater, object dataContext, int templateId)
            : base(context)
        {
            _bindingContext = new MvxAndroidBindingContext(context, layoutInflater, dataContext);
            _templateId = templateId;
            AndroidBindingContext.BindingInflate(templateId, this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // Restores only when a cached value exists and nothing is bound yet; for a fresh item
            // view the constructor has already set DataContext, so this returns early.
            if (_cachedDataContext == null || (_bindingContext.DataContext != null))
                return;
            _bindingContext.DataContext = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // Saves the current item before clearing it, so a view removed from the window and
            // added again gets the same item back.
            _cachedDataContext = _bindingContext.DataContext;
            _bindingContext.DataContext = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes this view's bindings before the underlying Java view is released.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }
    }
}
