// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.Views): bindable list, grid and
// linear layout (items from ItemsSource through an MvxAdapter, ItemClick as a command) and the image view.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Attributes;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// What MvxListView, MvxGridView and MvxLinearLayout share: the adapter they keep (given the item template the
    /// layout names, and the old adapter's template and items when replaced), its items and template, and item
    /// clicks run as a command.
    /// </summary>
    internal sealed class MvxAdapterHolder<TAdapter> where TAdapter : class, IMvxAdapter
    {
        public TAdapter Adapter { get; private set; }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set => Adapter.ItemTemplateId = value;
        }

        /// <summary>The constructor's adapter, when there is one, gets the layout's item template and is set through setAdapter.</summary>
        public void Attach(Context context, IAttributeSet attrs, TAdapter adapter, Action<TAdapter> setAdapter)
        {
            if (adapter == null)
                return;
            var templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            if (templateId != 0)
                adapter.ItemTemplateId = templateId;
            setAdapter(adapter);
        }

        /// <summary>Keeps the new adapter, moving the old one's template and items to it; returns it.</summary>
        public TAdapter Replace(TAdapter value)
        {
            var from = Adapter;
            if (from != null && value != null && !ReferenceEquals(from, value))
            {
                if (value.ItemTemplateId == 0)
                    value.ItemTemplateId = from.ItemTemplateId;
                if (value.DropDownItemTemplateId == 0)
                    value.DropDownItemTemplateId = from.DropDownItemTemplateId;
                if (value.ItemsSource == null)
                    value.ItemsSource = from.ItemsSource;
            }
            Adapter = value;
            return value;
        }

        /// <summary>The view's item clicks run the command (read when clicked) with the clicked item when it can execute.</summary>
        public void RunItemClicks(AdapterView view, Func<ICommand> command)
        {
            view.ItemClick += (s, e) =>
            {
                var adapter = Adapter;
                var c = command();
                if (c == null || adapter == null || e.Position < 0 || e.Position >= adapter.Count)
                    return;
                var item = adapter.GetRawItem(e.Position);
                if (c.CanExecute(item))
                    c.Execute(item);
            };
        }
    }

    public class MvxListView : ListView
    {
        private readonly MvxAdapterHolder<IMvxAdapter> _items = new MvxAdapterHolder<IMvxAdapter>();

        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            _items.Attach(context, attrs, adapter, a => Adapter = a);
            _items.RunItemClicks(this, () => ItemClick);
        }

        protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter { get => _items.Adapter; set => base.Adapter = _items.Replace(value); }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource { get => _items.ItemsSource; set => _items.ItemsSource = value; }

        public int ItemTemplateId { get => _items.ItemTemplateId; set => _items.ItemTemplateId = value; }

        public new ICommand ItemClick { get; set; }
    }

    public class MvxGridView : GridView
    {
        private readonly MvxAdapterHolder<IMvxAdapter> _items = new MvxAdapterHolder<IMvxAdapter>();

        public MvxGridView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            _items.Attach(context, attrs, adapter, a => Adapter = a);
            _items.RunItemClicks(this, () => ItemClick);
        }

        protected MvxGridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter { get => _items.Adapter; set => base.Adapter = _items.Replace(value); }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource { get => _items.ItemsSource; set => _items.ItemsSource = value; }

        public int ItemTemplateId { get => _items.ItemTemplateId; set => _items.ItemTemplateId = value; }

        public new ICommand ItemClick { get; set; }
    }

    /// <summary>A linear layout whose children are the adapter's item views, rebuilt on each change.</summary>
    public class MvxLinearLayout : LinearLayout
    {
        private readonly MvxAdapterHolder<IMvxAdapterWithChangedEvent> _items = new MvxAdapterHolder<IMvxAdapterWithChangedEvent>();

        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            _items.Attach(context, attrs, adapter, a => Adapter = a);
        }

        protected MvxLinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _items.Adapter;
            set
            {
                if (ReferenceEquals(_items.Adapter, value))
                    return;
                if (_items.Adapter != null)
                    _items.Adapter.DataSetChanged -= OnAdapterDataSetChanged;
                if (_items.Replace(value) != null)
                    value.DataSetChanged += OnAdapterDataSetChanged;
                Rebuild();
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource { get => _items.ItemsSource; set => _items.ItemsSource = value; }

        public int ItemTemplateId { get => _items.ItemTemplateId; set => _items.ItemTemplateId = value; }

        /// <summary>
        /// Here every change, whatever its action, removes and re-creates all children. MvvmCross's
        /// linear layout instead adds, removes or replaces only the affected children for add,
        /// remove, replace and move changes, and rebuilds everything only on a reset.
        /// </summary>
        private void OnAdapterDataSetChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        protected virtual void Rebuild()
        {
            RemoveAllViews();
            var adapter = _items.Adapter;
            if (adapter == null)
                return;
            for (var i = 0; i < adapter.Count; i++)
            {
                var view = adapter.GetView(i, null, this);
                if (view != null)
                    AddView(view);
            }
        }
    }

    /// <summary>An image view with a bindable image address (kept; nothing is downloaded).</summary>
    public class MvxImageView : ImageView
    {
        public MvxImageView(Context context) : base(context)
        {
        }

        public MvxImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MvxImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected MvxImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// In this stub, setting the address only stores the string. MvvmCross's image view loads
        /// the image from it and uses DefaultImagePath and ErrorImagePath while loading or when
        /// loading fails.
        /// </summary>
        public string ImageUrl { get; set; }

        public string DefaultImagePath { get; set; }

        public string ErrorImagePath { get; set; }
    }
}
