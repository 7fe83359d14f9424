/*
 * Base ViewPager adapter that turns each item of ItemsSource into a bound MvvmCross page view,
 * with subclasses choosing each page's layout through GetTemplateId. Setting ItemsSource drops the
 * old change subscription, weakly subscribes to sources that raise INotifyCollectionChanged, and
 * calls NotifyDataSetChanged. While ReloadAllOnDataSetChange is on, which is the default, every
 * page reports PositionNone, so the pager rebuilds all pages on each change. InstantiateItem
 * builds a page through GetView and GetBindableView and adds it to the container; DestroyItem
 * removes and disposes it, and GetTitle names pages from BaseViewModel titles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

using Android.Content;
using Android.Views;
using Java.Lang;
using Android.Support.V4.View;

using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Binding;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using System.Collections.Specialized;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public abstract class BaseTextPagerAdapter : PagerAdapter, ITitleProvider
    {
	    #region "Member variables"
	    /// <summary>
	    /// Supplies the LayoutInflater for new page views; the constructor throws if it is null.
	    /// </summary>
	    private readonly IMvxAndroidBindingContext _bindingContext;
        private readonly Context _context;

        private int _itemTemplateId;

	    private IEnumerable _itemsSource;
	    /// <summary>
	    /// Weak subscription to the current source's change events; disposed whenever the source is
	    /// replaced.
	    /// </summary>
	    private IDisposable _subscription;

		#endregion

		#region "Helper Methods"

		/// <summary>
		/// Returns the layout resource id for an item; InstantiateItem turns any result not above
		/// zero into 0, which GetBindableView rejects.
		/// </summary>
		abstract protected int GetTemplateId(object viewModel);

		#endregion

		/// <summary>
		/// Uses the ambient binding context; when there is none, the chained constructor throws
		/// MvxException.
		/// </summary>
		protected BaseTextPagerAdapter(Context context)
            : this(context, MvxAndroidBindingContextHelpers.Current())
        {
            
        }

        protected BaseTextPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            _context = context;
            _bindingContext = bindingContext;
            if (_bindingContext == null)
                throw new MvxException("MvxBindableListView can only be used within a Context which supports IMvxBindingActivity");

            ReloadAllOnDataSetChange = true;
        }

        /// <summary>
        /// When true, GetItemPosition answers PositionNone for every page, so after
        /// NotifyDataSetChanged the pager destroys and recreates all pages rather than keeping
        /// existing ones.
        /// </summary>
        public bool ReloadAllOnDataSetChange { get; set; }

        protected Context Context => _context;

	    protected IMvxAndroidBindingContext BindingContext => _bindingContext;

	    public int SimpleViewLayoutId { get; set; }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set { SetItemsSource(value); }
        }

        public override int Count => _itemsSource.Count();

	    protected virtual void SetItemsSource(IEnumerable value)
        {
            // Reference comparison: assigning the same collection again neither resubscribes nor
            // refreshes.
            if (_itemsSource == value)
            {
                return;
            }

            // Unsubscribing before the swap stops changes in the old collection from refreshing
            // this adapter.
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }

            _itemsSource = value;

            if ((_itemsSource != null) && !(_itemsSource is IList))
            {
                MvxBindingTrace.Trace(
					Cirrious.CrossCore.Platform.MvxTraceLevel.Warning,
					"Binding to IEnumerable rather than IList - this can be inefficient, especially for large lists");
            }

            // Only sources raising INotifyCollectionChanged refresh on their own; other
            // collections must be reassigned or notified by hand.
            var newObservable = _itemsSource as INotifyCollectionChanged;
            if (newObservable != null)
            {
                _subscription = newObservable.WeakSubscribe(OnItemsSourceCollectionChanged);
            }
            // Also runs when the new source is null.
            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        /// <summary>
        /// Every change kind, including add, remove and reset, becomes a full refresh; the event
        /// args are ignored here and are passed only for overrides.
        /// </summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }

        public int GetPosition(object item)
        {
            return _itemsSource.GetPosition(item);
        }

        public object GetRawItem(int position)
        {
            return _itemsSource.ElementAt(position);
        }

        /// <summary>
        /// Returns null with an error trace when there is no source; position indexes the adapter's
        /// own ItemsSource.
        /// </summary>
        protected View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (_itemsSource == null)
            {
				MvxBindingTrace.Trace(Cirrious.CrossCore.Platform.MvxTraceLevel.Error,
                    "GetView called when ItemsSource is null");

				return null;
            }

            var source = GetRawItem(position);
            return GetBindableView(convertView, source, templateId);
        }

        protected virtual View GetBindableView(View convertView, object source)
        {
			int id = GetTemplateId(source);
            return this.GetBindableView(convertView, source, id); 
        }

        protected virtual View GetBindableView(View convertView, object source, int templateId)
        {
            // Zero means no layout was chosen, for example GetTemplateId returned 0 or a negative
            // id that InstantiateItem mapped to 0.
            if (templateId == 0)
            {
                const string error = "TemplateId is missing!";
				throw new System.InvalidOperationException(error);
            }

            // A convert view is reused only if it is a list item view inflated from the same
            // template; a view built from ItemFollower, for instance, is not reused for
            // ItemInvite.
            var viewToUse = (convertView as IMvxListItemView);
            if (viewToUse != null && viewToUse.TemplateId != templateId)
                viewToUse = null;

            if (viewToUse == null)
            {
                viewToUse = CreateBindableView(source, templateId);
            }
            else
            {
                BindBindableView(source, viewToUse);
            }

            return viewToUse as View;
        }

        /// <summary>
        /// Rebinding only swaps DataContext; the inflated layout stays.
        /// </summary>
        protected virtual void BindBindableView(object source, IMvxListItemView viewToUse)
        {
            viewToUse.DataContext = source;
        }

        protected virtual MvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            // Inflates templateId through the binding context's inflater and binds it to
            // dataContext.
            var view = new MvxListItemView(_context, _bindingContext.LayoutInflater, dataContext, templateId);
            return view;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The container must be a ShopViewPager, because it is used without a null check.
            ShopViewPager shopViewPager = container as ShopViewPager;

            // The item comes from the container's ItemsSource, while GetView reads the adapter's
            // own ItemsSource at the same position, so both are expected to hold the same
            // sequence.
            object itemModel = shopViewPager.ItemsSource.ElementAt(position);

            int id = GetTemplateId(itemModel);
            View view = this.GetView(position, convertView: null, parent: container, templateId: id > 0 ? id : 0);
            // The view itself is returned as the page key, which IsViewFromObject matches by
            // reference.
            container.AddView(view);
            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            View view = (View) obj;
            container.RemoveView(view);

            // Disposed only after removal from the container.
            view?.Dispose();
		}

        public override bool IsViewFromObject(View p0, Java.Lang.Object p1)
        {
            return p0 == p1;
        }
        
        public override int GetItemPosition(Java.Lang.Object obj)
        {
            if(ReloadAllOnDataSetChange)
                return PositionNone;
            else
                return base.GetItemPosition(obj);
        }

        public string GetTitle(int position)
        {
            // Items that are not a BaseViewModel are titled "View".
            var vm = this.ItemsSource.ElementAt(position) as BaseViewModel;
            return vm != null ? vm.Title.ToString() : "View";
        }
    }
}
