/*
 * A one-way MvvmCross target binding that colours a TextView's text by the pieces-and-board state:
 * Guest uses sign_color, Host uses vlpWhite and None uses colorAccent.
 */
using Android.Content;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;

namespace IXTADOR.IxneLio.Android.Controls {
    public class PiecesBoardNameStateBinding : MvxAndroidTargetBinding {
        private readonly Context _context;

        public PiecesBoardNameStateBinding(object target, Context context) : base(target) {
            _context = context;
        }

        public override Type TargetType => typeof(TextView);

        protected override void SetValueImpl(object target, object value) {
            var textView = (TextView)target;
            // The value must be a boxed PiecesAndBoardState; null or any other type fails in this
            // cast before a colour is chosen.
            var state = (PiecesAndBoardState)value;
            global::Android.Graphics.Color color;
            switch (state) {
                case PiecesAndBoardState.Guest:
                color = _context.Resources.GetColor(Resource.Color.sign_color);
                break;
                case PiecesAndBoardState.Host:
                color = _context.Resources.GetColor(Resource.Color.vlpWhite);
                break;
                case PiecesAndBoardState.None:
                color = _context.Resources.GetColor(Resource.Color.colorAccent);
                break;
                default:
                // An undefined number cast to the enum reaches this case and throws, with the
                // state text passed as the exception's parameter name.
                throw new ArgumentOutOfRangeException($"Unsupported state: {state}");
            }

            textView.SetTextColor(color);
        }
    }
}
