/*
 * Wraps a shop page around a caller-supplied list of item view models. It stores the list
 * reference, so subclasses that remove items change that same list. Start defers starting the
 * items; Dispose releases the banner.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class ShopFragmentViewModel : BaseViewModel
	{
		private readonly IList<IShopItemViewModel> _shopItems;

		public BrainPointBannerViewModel Banner
		{
			get;
			protected set;
		}

		public virtual IShopItemViewModel PromoItem
		{
			get;
			protected set;
		}

		public ShopFragmentViewModel(IDialogCallbackService dialogService, Literal title, IList<IShopItemViewModel> shopItems, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
		{
			this.Title = title;
			this._shopItems = shopItems;
		}

		public async override void Start()
		{
			base.Start();
			// Start is async void, so the caller regains control at this await; items start about
			// one second later, looping over the list as it stands then.
			await Task.Delay(1000);
			foreach (IShopItemViewModel current in this._shopItems)
			{
				current.Start();
			}
		}

		public IList<IShopItemViewModel> ShopItems
		{
			get
			{
				return this._shopItems;
			}
		}

		public async void RefreshAllItems()
		{
			foreach (IShopItemViewModel current in this._shopItems)
			{
				// No call is awaited; each item's refresh is only started here.
				current.RefreshInventoryStatus();
			}
		}

		public override void Dispose()
		{
			// Banner stays null unless a subclass assigns it.
			if (this.Banner != null)
			{
				this.Banner.Dispose();
			}
			base.Dispose();
		}
	}
}
