/*
 * Backs one purchasable pieces or board option on the change-pieces screen, classifying its
 * product as Owned, CanBuy or TooExpensive from the user's inventory and wallet. State is
 * recomputed in Start, on every wallet update and after a purchase, and each change re-notifies
 * the properties derived from it. The buy command handles only Upgrade products: if the Energy
 * balance covers the price, a confirmation dialog leads to a purchase through the external product
 * service; otherwise a dialog offers the shop. Start must run before state is meaningful, since it
 * loads the currency record that pricing depends on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class PiecesAndBoardOptionViewModel : BaseViewModel
    {

        private readonly IUserInventory _userInventory;
        private readonly IUserWalletStore _userWalletStore;
        private readonly IProductStore _productStore;
        private readonly ChangePiecesViewModel _parentViewModel;
        private readonly IExternalProductService _productService;
        /// <summary>
        /// Stored product record for the currency this option is priced in, found in Start by
        /// CurrencyProductId; null before Start runs.
        /// </summary>
        private LocalizedProduct _currencyInfo;
        private readonly IMvxCommand _buyCommand;

        public PiecesAndBoardOptionViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            LocalizedProduct localizedProduct,
            IUserInventory userInventory,
            IUserWalletStore userWalletStore,
            IProductStore productStore,
            ChangePiecesViewModel parentViewModel,
            IExternalProductService productService)
            : base(dialogService, authenticationContext)
        {
            Product = localizedProduct;
            _userInventory = userInventory;
            _userWalletStore = userWalletStore;
            _productStore = productStore;
            _parentViewModel = parentViewModel;
            _productService = productService;

            RegisterCallback<bool>(a => ConfirmInternalPurchase(a));
            RegisterCallback<bool>(a => ChargeUpBrainPower(a));
            RegisterCallback<bool>(a => ShopClosed(a));

            _buyCommand = new Command(() => this.OpenShop(), CanBuyCommand);

            // Keeps State current when the balance changes elsewhere; Dispose removes this
            // handler.
            _userWalletStore.WalletUpdated += UserWalletStoreOnWalletUpdated;
        }

        /// <summary>
        /// Receives the result of the not-enough-balance dialog; only a positive answer opens the
        /// shop dialog.
        /// </summary>
        private void ChargeUpBrainPower(bool res)
        {
            if (res)
            {
                ShowDialog<ShopDialogViewModel, bool>(result => ShopClosed(result));
            }
        }

        private void ShopClosed(bool result)
        {
        }

        /// <summary>
        /// Does nothing unless the user confirmed. The purchase runs on the thread pool and is not
        /// awaited, so this returns before it finishes; UpdateState and the parent's button refresh
        /// run only after PurchaseProduct completes.
        /// </summary>
        private async Task ConfirmInternalPurchase(bool dialogResult)
        {
            if (dialogResult)
            {
                Task.Run(async () =>
                {
                    var purchaseTaskResult = await _productService.PurchaseProduct(Product);

                    UpdateState();
                    _parentViewModel.RefreshSubmitButtonText();
                });
            }
        }

        private void UserWalletStoreOnWalletUpdated(object sender, EventArgs eventArgs)
        {
            UpdateState();
        }

        
        public override void Start()
        {
            base.Start();
            // This is null when no stored product matches CurrencyProductId. UpgradeTitle
            // tolerates that, and CanBuy then gives false for every non-currency product.
            _currencyInfo = _productStore.Get().FirstOrDefault(p => p.Id == Product.CurrencyProductId);
            UpdateState();
        }

        /// <summary>
        /// Ownership is checked first, so an owned product never shows as CanBuy even when the
        /// wallet could afford it again.
        /// </summary>
        public virtual void UpdateState()
        {
            if (_userInventory.HasProduct(Product))
            {
                State = PiecesAndBoardState.Owned;
            }
            else if (CanBuy)
            {
                State = PiecesAndBoardState.CanBuy;
            }
            else
            {
                State = PiecesAndBoardState.TooExpensive;
            }
        }

        public LocalizedProduct Product { get; private set; }

        public IMvxCommand BuyCommand
        {
            get
            {
                return _buyCommand;
            }
        }

        private PiecesAndBoardState _state;
        public PiecesAndBoardState State
        {
            get { return _state; }
            // Has no equality check, so every assignment raises all four notifications. Owned,
            // CanBuy and UpgradeTitle have no setters and are re-read only through these
            // notifications.
            set
            {
                _state = value;
                RaisePropertyChanged(() => State);
                RaisePropertyChanged(() => CanBuy);
                RaisePropertyChanged(() => Owned);
                RaisePropertyChanged(() => UpgradeTitle);
            }
        }

        public bool Owned
        {
            get
            {
                return State == PiecesAndBoardState.Owned;
            }
        }

        /// <summary>
        /// Example: price 50 with a currency named X gives "50 X"; with no currency record the null
        /// argument formats as empty, giving "50 ".
        /// </summary>
        public string UpgradeTitle
        {
            get
            {
                if (Product != null && Product.ProductCategory == ProductCategory.Upgrade)
                {
                    return string.Format("{0} {1}", Product.Price, _currencyInfo == null ? null : _currencyInfo.Name);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Currency products count as affordable. Otherwise the wallet entry for the currency type
        /// mapped from the currency record's ProductType is compared with the price: balance 30
        /// against price 50 gives false, so UpdateState picks TooExpensive.
        /// </summary>
        public bool CanBuy
        {
            get
            {
                if (Product.ProductCategory == ProductCategory.Currency)
                {
                    return true;
                }
                else
                {
                    if (_currencyInfo == null)
                    {
                        return false;
                    }
                    return _userWalletStore.Get().Currencies[Currency.GetCurrencyType(_currencyInfo.ProductType)].Amount >= Product.Price;
                }
            }
        }

        /// <summary>
        /// Only Upgrade products react; any other category makes the command do nothing. The check
        /// reads the Energy balance, not the currency resolved in CanBuy.
        /// </summary>
        private void OpenShop()
        {
            if (Product.ProductCategory == ProductCategory.Upgrade)
            {
                int walletAmount = _userWalletStore.Get().Currencies[CurrencyType.Energy].Amount;
                var amountAfterPurchase = walletAmount - Product.Price;
                // Example: balance 50 and price 50 leave 0, which still counts as affordable;
                // balance 30 leaves -20 and takes the other branch.
                if (amountAfterPurchase >= 0)
                {
                    ShowDialog<AlertViewModel, bool>(
                        res => ConfirmInternalPurchase(res),
                        AlertViewModel.CreateAlertBundle(Resources.GetString("GetThisUpgrade"),
                            string.Format(Resources.GetString("ImproveYourGame"), Product.Name, Product.Price),
                            true, "ModalShopInternalOk", "ModalShopInternalCancel"));
                }
                else
                {
                    var missingBrainPower = amountAfterPurchase;
                    ShowDialog<AlertViewModel, bool>(
                        res => ChargeUpBrainPower(res),
                        AlertViewModel.CreateAlertBundle(Resources.GetString("NotEnoughBrainPower"),
                            string.Format(Resources.GetString("MissingBrainPowerAmount"), -1*missingBrainPower, Product.Name), true,
                            "MissingBrainPowerAmountCharge", "ModalShopInternalCancel"));
                }
            }
        }

        private bool CanBuyCommand()
        {
            // TooExpensive stays enabled so OpenShop can offer the charge-up dialog; only Owned
            // disables the command.
            return State == PiecesAndBoardState.CanBuy || State == PiecesAndBoardState.TooExpensive;
        }

        public override void Dispose()
        {
            base.Dispose();
            // An event subscription keeps the publisher holding a reference to this instance, so
            // unsubscribing lets the wallet store stop calling it.
            _userWalletStore.WalletUpdated -= UserWalletStoreOnWalletUpdated;
        }
    }

    /// <summary>
    /// Variant whose Start and UpdateState are empty, so no currency lookup happens and the
    /// inherited state field is never assigned.
    /// </summary>
    public class DefaultPiecesAndBoardOptionViewModel : PiecesAndBoardOptionViewModel
    {
        public DefaultPiecesAndBoardOptionViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, LocalizedProduct localizedProduct, IUserInventory userInventory, IUserWalletStore userWalletStore, IProductStore productStore, ChangePiecesViewModel parentViewModel, IExternalProductService productService) : base(dialogService, authenticationContext, localizedProduct, userInventory, userWalletStore, productStore, parentViewModel, productService)
        {
        }

        /// <summary>
        /// Hides rather than overrides State: reads through this type give Owned, while Owned,
        /// CanBuyCommand and references typed as the base class read the inherited field.
        /// </summary>
        public new PiecesAndBoardState State { get { return PiecesAndBoardState.Owned; } }

        /// <summary>
        /// Skips base.Start, so _currencyInfo stays null and no state is computed.
        /// </summary>
        public override void Start()
        {

        }

        public override void UpdateState()
        {

        }
    }
}
