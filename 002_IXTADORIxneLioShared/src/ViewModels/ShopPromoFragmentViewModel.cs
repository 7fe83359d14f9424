/*
 * Extends the shop page with a banner and an optional promoted product that is moved out of the
 * ordinary item list. The promo item is chosen as soon as base.Start yields at its delay.
 */
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class ShopPromoFragmentViewModel : ShopFragmentViewModel, IDisposable
	{
		private readonly string promoProductName;

		public ShopPromoFragmentViewModel(IDialogCallbackService dialogService, Literal title, IList<IShopItemViewModel> shopItems, IAuthenticationContext authenticationContext, string promoProductName, BrainPointBannerViewModel brainPointBannerViewModel) : base(dialogService, title, shopItems, authenticationContext)
		{
			this.promoProductName = promoProductName;
			this.Banner = brainPointBannerViewModel;
		}

		public async override void Start()
		{
			// base.Start returns at its one-second delay, so the promo item is removed before the
			// base loop runs and is started only here, not twice.
			base.Start();
			if (!this.promoProductName.IsNullOrEmpty())
			{
				// The first item whose product name matches, ignoring case under the current
				// culture, wins; a later duplicate stays in the list.
				IShopItemViewModel shopItemViewModel = this.ShopItems.FirstOrDefault((IShopItemViewModel s) => s.Product.Name.Equals(this.promoProductName, StringComparison.CurrentCultureIgnoreCase));
				if (shopItemViewModel != null)
				{
					this.PromoItem = shopItemViewModel;
					this.ShopItems.Remove(this.PromoItem);
					base.RaisePropertyChanged<IList<IShopItemViewModel>>(() => this.ShopItems);
					base.RaisePropertyChanged<IShopItemViewModel>(() => this.PromoItem);
					this.PromoItem.Start();
				}
			}
		}
	}
}
