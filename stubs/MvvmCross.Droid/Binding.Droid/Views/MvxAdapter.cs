// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.Views): the list adapter that makes
// one bound item view per item of ItemsSource from the item template.
using Cirrious.CrossCore.Core;
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public interface IMvxAdapter : IListAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        int DropDownItemTemplateId { get; set; }
        int SimpleViewLayoutId { get; set; }
        int GetPosition(object value);
        object GetRawItem(int position);
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IMvxAdapterWithChangedEvent : IMvxAdapter
    {
        event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
    }

    public interface IMvxListItemView : IMvxDataConsumer, IMvxBindingContextOwner
    {
        int TemplateId { get; }
    }

    /// <summary>Holds a plain object where Android wants a Java object.</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object value)
        {
            Object = value;
        }

        public object Object { get; private set; }
    }

    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private readonly Context _context;
        private IEnumerable _itemsSource;
        private IDisposable _subscription;

        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        /// <summary>Without a binding context (none is being inflated), one on the context's inflater is made.</summary>
        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            _context = context;
            BindingContext = bindingContext
                             ?? new MvxAndroidBindingContext(context, new MvxLayoutInflater(() => LayoutInflater.From(context)));
            // MvvmCross starts this at Android's simple_list_item_1 layout. Here it starts at 0,
            // and nothing in this stub reads it afterwards.
            SimpleViewLayoutId = 0;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Context Context => _context;

        protected IMvxAndroidBindingContext BindingContext { get; private set; }

        public int SimpleViewLayoutId { get; set; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (ReferenceEquals(_itemsSource, value))
                return;
            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;
            if (value is INotifyCollectionChanged observable)
                _subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
            NotifyDataSetChanged();
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            => NotifyDataSetChanged(e);

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

        public override int Count => _itemsSource.Count();

        public int GetPosition(object item) => _itemsSource.GetPosition(item);

        public object GetRawItem(int position) => _itemsSource.ElementAt(position);

        public override Java.Lang.Object GetItem(int position)
        {
            var item = GetRawItem(position);
            return item as Java.Lang.Object ?? new MvxJavaContainer(item);
        }

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
            => GetView(position, convertView, parent, ItemTemplateId);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
            => GetView(position, convertView, parent, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (_itemsSource == null)
                return null;
            return GetBindableView(convertView, GetRawItem(position), templateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext)
            => GetBindableView(convertView, dataContext, ItemTemplateId);

        /// <summary>Reuses the given view when it was made from the same template, else makes a new one.</summary>
        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // MvvmCross handles a missing template by inflating the SimpleViewLayoutId layout and
            // putting the item's text into it. This stub ignores that property and builds a fresh
            // TextView on every call, so convertView is never reused in this case.
            if (templateId == 0)
            {
                // No template: the item's text in a plain text view.
                return new TextView(_context) { Text = dataContext?.ToString() };
            }

            var viewToUse = convertView as IMvxListItemView;
            if (viewToUse != null && viewToUse.TemplateId != templateId)
                viewToUse = null;

            if (viewToUse == null)
                viewToUse = CreateBindableView(dataContext, templateId);
            else
                BindBindableView(dataContext, viewToUse);

            return viewToUse as View;
        }

        protected virtual void BindBindableView(object source, IMvxListItemView viewToUse) => viewToUse.DataContext = source;

        protected virtual IMvxListItemView CreateBindableView(object dataContext, int templateId)
            => new MvxListItemView(_context, BindingContext.LayoutInflater, dataContext, templateId);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>An adapter that also reports each change of its data (a linear layout rebuilds on it).</summary>
    public class MvxAdapterWithChangedEvent : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context)
        {
        }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        public new event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            DataSetChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>One item's view: the item template bound to the item.</summary>
    public class MvxListItemView : FrameLayout, IMvxListItemView
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxListItemView(Context context, IMvxLayoutInflater layoutInflater, object dataContext, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            _bindingContext = new MvxAndroidBindingContext(context, layoutInflater, dataContext);
            _bindingContext.BindingInflate(templateId, this);
        }

        public int TemplateId { get; private set; }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set => throw new NotSupportedException("The binding context of a list item is fixed");
        }

        public object DataContext
        {
            get => _bindingContext.DataContext;
            set => _bindingContext.DataContext = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _bindingContext.ClearAllBindings();
            base.Dispose(disposing);
        }
    }

    public static class MvxAttributeHelpers
    {
        /// <summary>The item template of a list view: its MvxItemTemplate attribute ("@layout/x" or the id), or 0.</summary>
        public static int ReadListItemTemplateId(Context context, Android.Util.IAttributeSet attrs)
            => ReadTemplateId(attrs, "MvxItemTemplate");

        public static int ReadDropDownListItemTemplateId(Context context, Android.Util.IAttributeSet attrs)
            => ReadTemplateId(attrs, "MvxDropDownItemTemplate");

        private static int ReadTemplateId(Android.Util.IAttributeSet attrs, string name)
        {
            var value = attrs?.GetAttributeValue(null, name);
            if (string.IsNullOrEmpty(value))
                return 0;
            if (int.TryParse(value, out var id))
                return id;
            return Binders.MvxLayoutReader.ResolveReference(value) ?? 0;
        }
    }
}
