/*
 * Colours a TextView's text by the pieces-and-board state in the same way as
 * PiecesBoardNameStateBinding, except that None uses vlpWhite. Only Guest, with sign_color,
 * therefore stands out from Host and None.
 */
using Android.Content;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;

namespace IXTADOR.IxneLio.Android.Controls {
    public class PiecesBoardStatusStateBinding : MvxAndroidTargetBinding {
        private readonly Context _context;

        public PiecesBoardStatusStateBinding(object target, Context context) : base(target) {
            _context = context;
        }

        public override Type TargetType => typeof(TextView);

        protected override void SetValueImpl(object target, object value) {
            var textView = (TextView)target;
            // Unboxing requires a PiecesAndBoardState value; null or another type throws here.
            var state = (PiecesAndBoardState)value;
            global::Android.Graphics.Color color;
            // Any value outside the three named states reaches the default case and throws
            // ArgumentOutOfRangeException, with the state text as its parameter name.
            switch (state) {
                case PiecesAndBoardState.Guest:
                color = _context.Resources.GetColor(Resource.Color.sign_color);
                break;
                case PiecesAndBoardState.Host:
                color = _context.Resources.GetColor(Resource.Color.vlpWhite);
                break;
                case PiecesAndBoardState.None:
                color = _context.Resources.GetColor(Resource.Color.vlpWhite);
                break;
                default:
                throw new ArgumentOutOfRangeException($"Unsupported state: {state}");
            }

            textView.SetTextColor(color);
        }
    }

}
