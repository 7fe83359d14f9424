/*
 * Builds the preview board for a screen bound to ChangePiecesViewModel. Each view creation moves
 * to the next of three fixed chess positions, copies a four-rank band of that position's pieces
 * into the BoardPreview, and seeds the square colours from stored user settings. Bindings then
 * keep both colours and the piece-set prefix in step with the view model.
 */
using System;
using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using Chess;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>
    public class ChangePiecesView : FragmentBase<ChangePiecesViewModel>, IChildView
    {
        /// <summary>
        /// Some data for the previews.
        /// </summary>
        static int fenIndex;


        #region Controls
        BoardPreview boardPreview;
        #endregion

        int boardOptionIndex;

        readonly IUserSettingsService userSettingsService = Mvx.Resolve<IUserSettingsService>();

        static ChangePiecesView()
        {
            // Seeds the rotation with 0, 1 or 2 from the current millisecond, once per process.
            // OnViewCreated advances it before use, so a seed of 2 shows position 0 first.
            fenIndex = DateTime.Now.Millisecond % 3;
        }


        #region Platform specific code
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.ChangePiecesView, null);
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            boardPreview = view.FindViewById<BoardPreview>(Resource.Id.Board);

            boardPreview.DarkColor = userSettingsService.GetSettings().ChessBoardMetadata.DarkColor;
            boardPreview.LightColor = userSettingsService.GetSettings().ChessBoardMetadata.LightColor;

            fenIndex = (fenIndex + 1) % 3;

            var chessBoard = new Board();

            string[] fens = new[] {
                                "8/8/p1Qp1PN1/2n1p3/1k1qb3/1r3BRK/8/8 w - - 0 56",
                                "8/1p6/4P2p/1pbN2p1/4Q3/3R2B1/1krqnPK1/8 b - - 4 34",
                                "8/p2rq1k1/1p1R1n1p/3B4/PPNQ1KbP/8/8/8 w - - 1 42"
                            };

            // Lowest Rank value kept for each position. With a four-rank band, position 0 keeps
            // Rank values 2 to 5.
            var startRanks = new[] { 2, 1, 3 };
            chessBoard.FromFEN(fens[fenIndex]);

            // Each kept square moves down 8 indices per skipped rank, for example 16 for position
            // 0, so the band starts at the preview's first rank.
            foreach (var i in chessBoard.OccupiedSquares())
                if (ChessSquare.Rank(i) < 4 + startRanks[fenIndex] && ChessSquare.Rank(i) >= startRanks[fenIndex])
                    boardPreview.PutPiece(chessBoard[i], i - 8 * startRanks[fenIndex]);

            // True only for position 0, whose band starts at an even Rank value; the other two
            // start at 1 and 3.
            boardPreview.EvenRanks = fenIndex == 0;
            boardPreview.Invalidate();

            var bindingSet = this.CreateBindingSet<ChangePiecesView, ChangePiecesViewModel>();
            bindingSet.Bind(boardPreview).For(v => v.DarkColor).To(vm => vm.CurrChessBoardDarkSquareColor);
            bindingSet.Bind(boardPreview).For(v => v.LightColor).To(vm => vm.CurrChessBoardLightSquareColor);
            bindingSet.Bind(boardPreview).For(v => v.PieceSetPrefix).To(vm => vm.CurrPieceSetPrefix);

            // Once the bindings are applied, view-model values flow into the preview over the
            // colours read from settings.
            bindingSet.Apply();
        }
        #endregion
    }
}
