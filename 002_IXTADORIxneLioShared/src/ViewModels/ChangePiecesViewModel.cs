/*
 * Lets the user browse offline board and piece-set products one at a time, each list starting with
 * a built-in default entry, and save the chosen pair to user settings once both are owned. The
 * constructor builds both option lists from the product store, then points the two indices at the
 * entries that match the saved settings, then subscribes to wallet updates. The two index setters
 * raise change notifications for the properties derived from them, so bound views refresh their
 * preview, colours, prefix and submit state. After the shop dialog closes these notifications are
 * raised again so that changed ownership shows, and Dispose unsubscribes and disposes every
 * option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// A bool dialog result; the only path that sets invokeCallback before closing is
    /// UseChosenBoardAndPiecesSet.
    /// </summary>
    public class ChangePiecesViewModel : BaseDialogViewModel<bool>, IDisposable
    {
        private readonly IUserWalletStore _userWalletStore;
        private readonly IDialogCallbackService _dialogService;
        private readonly IProductStore _productStore;
        private readonly IUserInventory _userInventory;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IExternalProductService productService;
        /// <summary>
        /// Both indices start at 0, the default entry, and keep that value when no saved setting
        /// matches an option.
        /// </summary>
        private int _currentChessBoardOptionIndex;
        private int _currentChessPiecesSetIndex;

        public ChangePiecesViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IProductStore productStore, IUserInventory userInventory, IUserWalletStore userWalletStore, IUserSettingsService userSettingsService, IExternalProductService productService)
            : base(dialogService, authenticationContext)
        {
            // ShopClosed is registered here and is also passed directly when OpenStore shows the
            // shop dialog.
            RegisterCallback<bool>(c => ShopClosed(c));
            _dialogService = dialogService;
            _productStore = productStore;
            _userInventory = userInventory;
            _userWalletStore = userWalletStore;
            _userSettingsService = userSettingsService;
            this.productService = productService;
            BoardNextCommand = new Command(BoardNext);
            BoardPreviousCommand = new Command(BoardPrevious);
            PiecesNextCommand = new Command(PiecesNext);
            PiecesPreviousCommand = new Command(PiecesPrevious);
            // The command's can-execute test uses the same ownership check that SubmitButtonText
            // uses.
            UseChosenBoardAndPiecesSetCommand = new Command(UseChosenBoardAndPiecesSet, () => CanUseChosenBoardAndPiecesSet);
            OpenStore = new Command(() => ShowDialog<ShopDialogViewModel, bool>(result => ShopClosed(result)));
            // FetchBoardsAndPieces must run first, because SelectChosenItems and every Curr*
            // property index into the lists it builds.
            FetchBoardsAndPieces();
            SelectChosenItems();
            _userWalletStore.WalletUpdated += UserWalletStoreOnWalletUpdated;
        }

        private void FetchBoardsAndPieces()
        {
            // Only products whose type matches and whose category is Offline become options; each
            // option is given this view model as well as the shared services.
            AvailableChessPiecesSets = _productStore.GetShopProducts()
                .Where(p => p.ProductType == ProductTypes.PiecesOfChess && p.ProductCategory == ProductCategory.Offline)
                .Select(p => new PiecesAndBoardOptionViewModel(_dialogService, AuthenticationContext, p, _userInventory, _userWalletStore,_productStore, this, productService)).ToList();
            AvailableChessBoardOptions = _productStore.GetShopProducts().
                Where(p => p.ProductType == ProductTypes.Boards && p.ProductCategory == ProductCategory.Offline)
                .Select(p => new PiecesAndBoardOptionViewModel(_dialogService, AuthenticationContext, p, _userInventory, _userWalletStore, _productStore, this, productService)).ToList();
            // Inserting at position 0 makes the default the fallback index, so each list holds at
            // least one entry and the Curr* indexers have something to return. The default's
            // product is built locally, and its metadata is the serialized default, so a saved
            // default setting can match it in SelectChosenItems.
            AvailableChessBoardOptions.Insert(0,new DefaultPiecesAndBoardOptionViewModel(_dialogService, AuthenticationContext, new LocalizedProduct()
            {
                Name = new Literal(TranslationKeys.BoardPiecesDefaultBoard).ToString(),
                Metadata = ChessBoardMetadata.GetDefault().Serialize()
            }, _userInventory, _userWalletStore, _productStore, this, productService));
            AvailableChessPiecesSets.Insert(0,new DefaultPiecesAndBoardOptionViewModel(_dialogService, AuthenticationContext, new LocalizedProduct()
            {
                Name = new Literal(TranslationKeys.BoardPiecesDefaultPieceSet).ToString(),
                Metadata = ChessPieceSetMetadata.GetDetault().Serialize()
            }, _userInventory, _userWalletStore, _productStore, this, productService));
        }

        private void SelectChosenItems()
        {
            var settings = _userSettingsService.GetSettings();
            //Select chessboard based on chosen
            ChessBoardMetadata chessBoard;
            // A linear search that stops at the first option whose metadata equals the saved one;
            // for example, a saved board equal to the third list entry sets the index to 2.
            // Options whose metadata cannot be read are skipped.
            for (int i = 0; i < AvailableChessBoardOptions.Count; i++)
            {
                if (AvailableChessBoardOptions[i].Product.TryGetMetaData(out chessBoard) && chessBoard.Equals(settings.ChessBoardMetadata))
                {
                    CurrentChessBoardOptionIndex = i;
                    break;
                }
            }
            //Select pieces set based on chosen
            ChessPieceSetMetadata chessPieceSet;
            for (int i = 0; i < AvailableChessPiecesSets.Count; i++)
            {
                if (AvailableChessPiecesSets[i].Product.TryGetMetaData(out chessPieceSet) && chessPieceSet.Equals(settings.ChessPieceSetMetadata))
                {
                    CurrentChessPiecesSetIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Wallet changes affect only the displayed energy amount, so only BrainPowerAmount is
        /// re-raised.
        /// </summary>
        private void UserWalletStoreOnWalletUpdated(object sender, EventArgs eventArgs)
        {
            RaisePropertyChanged(() => BrainPowerAmount);
        }

        /// <summary>
        /// Public so that callers outside this class can refresh the button text and enabled state,
        /// for example after an option's ownership changes.
        /// </summary>
        public void RefreshSubmitButtonText()
        {
            RaisePropertyChanged(() => SubmitButtonText);
            RaisePropertyChanged(() => CanUseChosenBoardAndPiecesSet);
        }
        /// <summary>
        /// Re-raises the board-related properties, plus the pieces index, so the view re-reads
        /// ownership that may have changed in the shop.
        /// </summary>
        private void ShopClosed(bool result)
        {
            RaiseAllPropertyChanged();
            RaisePropertyChanged(() => CurrentChessPiecesSetIndex);
        }

        /// <summary>
        /// The setter does no range check; the navigation methods keep values inside the list
        /// bounds by wrapping.
        /// </summary>
        public int CurrentChessBoardOptionIndex
        {
            get { return _currentChessBoardOptionIndex; }
            set
            {
                _currentChessBoardOptionIndex = value;
                RaiseAllPropertyChanged();
            }
        }

        /// <summary>
        /// Covers board-derived properties and the submit state only; pieces-derived properties are
        /// raised in the pieces index setter.
        /// </summary>
        private void RaiseAllPropertyChanged()
        {
            RaisePropertyChanged(() => CurrChessBoardOption);
            RaisePropertyChanged(() => SubmitButtonText);
            RaisePropertyChanged(() => CanUseChosenBoardAndPiecesSet);
            RaisePropertyChanged(() => CurrChessBoardDarkSquareColor);
            RaisePropertyChanged(() => CurrChessBoardLightSquareColor);
        }
        public PiecesAndBoardOptionViewModel CurrChessBoardOption
        {
            get { return AvailableChessBoardOptions[CurrentChessBoardOptionIndex]; }
        }

        public Literal SubmitButtonText
        {
            get
            {
                // Both the board and the pieces must be Owned to get the "use these" text; any
                // other state shows the unlock text.
                if (CurrChessPiecesSet.State == PiecesAndBoardState.Owned
                    && CurrChessBoardOption.State == PiecesAndBoardState.Owned)
                    return new Literal(TranslationKeys.BoardPiecesUseThese);
                return new Literal(TranslationKeys.BoardPiecesUnlockToUse);
            }
        }
        public string CurrChessBoardDarkSquareColor
        {
            get
            {
                ChessBoardMetadata meta;
                // When the board's metadata cannot be read, the fallback colour is returned, and
                // both square colours use the same fallback.
                if(CurrChessBoardOption.Product.TryGetMetaData(out meta))
                    return meta.DarkColor;
                return "#000000";
            }
        }

        public string CurrChessBoardLightSquareColor
        {
            get
            {
                ChessBoardMetadata meta;
                if(CurrChessBoardOption.Product.TryGetMetaData(out meta))
                    return meta.LightColor;
                return "#000000";
            }
        }
        /// <summary>
        /// Raises every property that depends on the current piece set, including the shared submit
        /// state.
        /// </summary>
        public int CurrentChessPiecesSetIndex
        {
            get { return _currentChessPiecesSetIndex; }
            set
            {
                _currentChessPiecesSetIndex = value;
                RaisePropertyChanged(() => CurrChessPiecesSet);
                RaisePropertyChanged(() => SubmitButtonText);
                RaisePropertyChanged(() => CanUseChosenBoardAndPiecesSet);
                RaisePropertyChanged(() => CurrPieceSetPrefix);
            }
        }

        public string CurrPieceSetPrefix
        {
            get
            {
                ChessPieceSetMetadata meta;
                // An empty prefix is returned when the piece set's metadata cannot be read.
                if (CurrChessPiecesSet.Product.TryGetMetaData(out meta))
                    return meta.NamePrefix;
                return "";
            }
        }

        public PiecesAndBoardOptionViewModel CurrChessPiecesSet
        {
            get { return AvailableChessPiecesSets[CurrentChessPiecesSetIndex]; }
        }

        public IList<PiecesAndBoardOptionViewModel> AvailableChessPiecesSets { get; private set; }

        public IList<PiecesAndBoardOptionViewModel> AvailableChessBoardOptions { get; private set; }

        public IMvxCommand BoardNextCommand { get; set; }
        public  IMvxCommand BoardPreviousCommand { get; set; }
        public IMvxCommand PiecesNextCommand { get; set; }
        public IMvxCommand PiecesPreviousCommand { get; set; }
        public IMvxCommand PurchaseBoard { get; set; }
        public IMvxCommand PurchasePieces { get; set; }
        public IMvxCommand UseChosenBoardAndPiecesSetCommand { get; set; }
        public IMvxCommand OpenStore { get; set; }

        /// <summary>
        /// Reads the Energy currency's display text from the current wallet on each get.
        /// </summary>
        public string BrainPowerAmount
        {
            get { return _userWalletStore.Get().Currencies[CurrencyType.Energy].AmountText; }
        }
        /// <summary>
        /// Wraps around at both ends: with four boards (the default plus three), Next from index 3
        /// goes to 0, and Previous from 0 goes to 3.
        /// </summary>
        private void BoardNext()
        {
            if (CurrentChessBoardOptionIndex == AvailableChessBoardOptions.Count - 1)
                CurrentChessBoardOptionIndex = 0;
            else
                CurrentChessBoardOptionIndex++;
        }

        private void BoardPrevious()
        {
            if (CurrentChessBoardOptionIndex == 0)
                CurrentChessBoardOptionIndex = AvailableChessBoardOptions.Count - 1;
            else
                CurrentChessBoardOptionIndex--;
        }

        /// <summary>
        /// Same wrap-around rule as the board navigation, applied to the pieces list.
        /// </summary>
        private void PiecesNext()
        {
            if (CurrentChessPiecesSetIndex == AvailableChessPiecesSets.Count - 1)
                CurrentChessPiecesSetIndex = 0;
            else
                CurrentChessPiecesSetIndex++;
        }

        private void PiecesPrevious()
        {
            if (CurrentChessPiecesSetIndex == 0)
                CurrentChessPiecesSetIndex = AvailableChessPiecesSets.Count - 1;
            else
                CurrentChessPiecesSetIndex--;
        }
        /// <summary>
        /// Each setting is overwritten only when the chosen option's metadata can be read;
        /// otherwise the previously saved value stays. Settings are saved before the dialog closes
        /// with invokeCallback set.
        /// </summary>
        private void UseChosenBoardAndPiecesSet()
        {
            var settings = _userSettingsService.GetSettings();
            ChessBoardMetadata meta;
            if (CurrChessBoardOption.Product.TryGetMetaData(out meta))
                settings.ChessBoardMetadata = meta;
            ChessPieceSetMetadata meta2;
            if (CurrChessPiecesSet.Product.TryGetMetaData(out meta2))
                settings.ChessPieceSetMetadata = meta2;
            _userSettingsService.SaveSettings(settings);
            invokeCallback = true;
            Close(this);
        }
        public bool CanUseChosenBoardAndPiecesSet
        {
            get { return this.CurrChessPiecesSet.State == PiecesAndBoardState.Owned && CurrChessBoardOption.State == PiecesAndBoardState.Owned; }
        }

        /// <summary>
        /// Starts the base view model and then every option in both lists, in board-then-pieces
        /// order.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            foreach (PiecesAndBoardOptionViewModel item in AvailableChessBoardOptions)
                item.Start();
            foreach (PiecesAndBoardOptionViewModel item in AvailableChessPiecesSets)
                item.Start();
        }

        /// <summary>
        /// Unsubscribing matters because the wallet store's event keeps a reference to this view
        /// model's handler; each option built in FetchBoardsAndPieces is disposed here as well.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _userWalletStore.WalletUpdated -= UserWalletStoreOnWalletUpdated;
            foreach (PiecesAndBoardOptionViewModel item in AvailableChessBoardOptions)
                item.Dispose();
            foreach (PiecesAndBoardOptionViewModel item in AvailableChessPiecesSets)
                item.Dispose();

        }
    }
}
