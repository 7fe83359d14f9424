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
    internal static class MvxItemClick
    {
        /// <summary>Runs the command with the clicked item when it can execute.</summary>
        public static void Execute(ICommand command, IMvxAdapter adapter, int position)
        {
            if (command == null || adapter == null || position < 0 || position >= adapter.Count)
                return;
            var item = adapter.GetRawItem(position);
            if (command.CanExecute(item))
                command.Execute(item);
        }

        /// <summary>Moves the template and items of the old adapter to the new one.</summary>
        public static void Carry(IMvxAdapter from, IMvxAdapter to)
        {
            if (from == null || to == null || ReferenceEquals(from, to))
                return;
            if (to.ItemTemplateId == 0)
                to.ItemTemplateId = from.ItemTemplateId;
            if (to.DropDownItemTemplateId == 0)
                to.DropDownItemTemplateId = from.DropDownItemTemplateId;
            if (to.ItemsSource == null)
                to.ItemsSource = from.ItemsSource;
        }
    }

    public class MvxListView : ListView
    {
        private IMvxAdapter _adapter;

        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                var templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                if (templateId != 0)
                    adapter.ItemTemplateId = templateId;
                Adapter = adapter;
            }
            base.ItemClick += (s, e) => MvxItemClick.Execute(ItemClick, Adapter, e.Position);
        }

        protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter
        {
            get => _adapter;
            set
            {
                MvxItemClick.Carry(_adapter, value);
                _adapter = value;
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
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

        public new ICommand ItemClick { get; set; }
    }

    public class MvxGridView : GridView
    {
        private IMvxAdapter _adapter;

        public MvxGridView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                var templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                if (templateId != 0)
                    adapter.ItemTemplateId = templateId;
                Adapter = adapter;
            }
            base.ItemClick += (s, e) => MvxItemClick.Execute(ItemClick, Adapter, e.Position);
        }

        protected MvxGridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter
        {
            get => _adapter;
            set
            {
                MvxItemClick.Carry(_adapter, value);
                _adapter = value;
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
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

        public new ICommand ItemClick { get; set; }
    }

    /// <summary>A linear layout whose children are the adapter's item views, rebuilt on each change.</summary>
    public class MvxLinearLayout : LinearLayout
    {
        private IMvxAdapterWithChangedEvent _adapter;

        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                var templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                if (templateId != 0)
                    adapter.ItemTemplateId = templateId;
                Adapter = adapter;
            }
        }

        protected MvxLinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            set
            {
                if (ReferenceEquals(_adapter, value))
                    return;
                if (_adapter != null)
                    _adapter.DataSetChanged -= OnAdapterDataSetChanged;
                MvxItemClick.Carry(_adapter, value);
                _adapter = value;
                if (_adapter != null)
                    _adapter.DataSetChanged += OnAdapterDataSetChanged;
                Rebuild();
            }
        }

        [MvxSetToNullAfterBinding]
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

        private void OnAdapterDataSetChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        protected virtual void Rebuild()
        {
            RemoveAllViews();
            if (_adapter == null)
                return;
            for (var i = 0; i < _adapter.Count; i++)
            {
                var view = _adapter.GetView(i, null, this);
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

        public string ImageUrl { get; set; }

        public string DefaultImagePath { get; set; }

        public string ErrorImagePath { get; set; }
    }
}
