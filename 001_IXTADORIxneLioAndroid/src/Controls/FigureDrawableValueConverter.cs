/*
 * Maps a chess piece to the drawable id for the piece set chosen in the user's settings. Each
 * Convert call reads the current set's name prefix from the settings service and pairs it with the
 * piece. It then looks the pair up in a table of twelve pieces times three sets, and a miss yields
 * the cleartriangle drawable.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls {
    /// <summary>
    /// One-way converter from ChessPiece to a drawable resource id; the typed MvvmCross base class
    /// casts the bound value before calling Convert.
    /// </summary>
    public class FigureDrawableValueConverter : MvxValueConverter<ChessPiece, int> {
        /// <summary>
        /// Keyed by piece and set name prefix; an empty prefix is the default set, "1" and "2" the
        /// alternative sets. Adding a set means adding one entry per piece here. The ids are
        /// read from Resource, so they follow the drawables when the resources change.
        /// </summary>
        private readonly IDictionary<Tuple<ChessPiece, string>, int> images = new Dictionary<Tuple<ChessPiece, string>, int>
        {
            {Tuple.Create(ChessPiece.White.Pawn, ""), Resource.Drawable.white_pawn_grey},
            {Tuple.Create(ChessPiece.White.Pawn, "1"), Resource.Drawable.white_pawn2_grey},
            {Tuple.Create(ChessPiece.White.Pawn, "2"), Resource.Drawable.white_pawn3_grey},

            {Tuple.Create(ChessPiece.White.Queen, ""), Resource.Drawable.white_queen_grey},
            {Tuple.Create(ChessPiece.White.Queen, "1"), Resource.Drawable.white_queen2_grey},
            {Tuple.Create(ChessPiece.White.Queen, "2"), Resource.Drawable.white_queen3_grey},

            {Tuple.Create(ChessPiece.White.King, ""), Resource.Drawable.white_king_grey},
            {Tuple.Create(ChessPiece.White.King, "1"), Resource.Drawable.white_king2_grey},
            {Tuple.Create(ChessPiece.White.King, "2"), Resource.Drawable.white_king3_grey},

            {Tuple.Create(ChessPiece.White.Knight, ""), Resource.Drawable.white_knight_grey},
            {Tuple.Create(ChessPiece.White.Knight, "1"), Resource.Drawable.white_knight2_grey},
            {Tuple.Create(ChessPiece.White.Knight, "2"), Resource.Drawable.white_knight3_grey},

            {Tuple.Create(ChessPiece.White.Rook, ""), Resource.Drawable.white_rook_grey},
            {Tuple.Create(ChessPiece.White.Rook, "1"), Resource.Drawable.white_rook2_grey},
            {Tuple.Create(ChessPiece.White.Rook, "2"), Resource.Drawable.white_rook3_grey},

            {Tuple.Create(ChessPiece.White.Bishop, ""), Resource.Drawable.white_bishop_grey},
            {Tuple.Create(ChessPiece.White.Bishop, "1"), Resource.Drawable.white_bishop2_grey},
            {Tuple.Create(ChessPiece.White.Bishop, "2"), Resource.Drawable.white_bishop3_grey},

            {Tuple.Create(ChessPiece.Black.Pawn, ""), Resource.Drawable.black_pawn_grey},
            {Tuple.Create(ChessPiece.Black.Pawn, "1"), Resource.Drawable.black_pawn2_grey},
            {Tuple.Create(ChessPiece.Black.Pawn, "2"), Resource.Drawable.black_pawn3_grey},

            {Tuple.Create(ChessPiece.Black.Queen, ""), Resource.Drawable.black_queen_grey},
            {Tuple.Create(ChessPiece.Black.Queen, "1"), Resource.Drawable.black_queen2_grey},
            {Tuple.Create(ChessPiece.Black.Queen, "2"), Resource.Drawable.black_queen3_grey},

            {Tuple.Create(ChessPiece.Black.King, ""), Resource.Drawable.black_king_grey},
            {Tuple.Create(ChessPiece.Black.King, "1"), Resource.Drawable.black_king2_grey},
            {Tuple.Create(ChessPiece.Black.King, "2"), Resource.Drawable.black_king3_grey},

            {Tuple.Create(ChessPiece.Black.Knight, ""), Resource.Drawable.black_knight_grey},
            {Tuple.Create(ChessPiece.Black.Knight, "1"), Resource.Drawable.black_knight2_grey},
            {Tuple.Create(ChessPiece.Black.Knight, "2"), Resource.Drawable.black_knight3_grey},

            {Tuple.Create(ChessPiece.Black.Rook, ""), Resource.Drawable.black_rook_grey},
            {Tuple.Create(ChessPiece.Black.Rook, "1"), Resource.Drawable.black_rook2_grey},
            {Tuple.Create(ChessPiece.Black.Rook, "2"), Resource.Drawable.black_rook3_grey},

            {Tuple.Create(ChessPiece.Black.Bishop, ""), Resource.Drawable.black_bishop_grey},
            {Tuple.Create(ChessPiece.Black.Bishop, "1"), Resource.Drawable.black_bishop2_grey},
            {Tuple.Create(ChessPiece.Black.Bishop, "2"), Resource.Drawable.black_bishop3_grey},
        };


        protected override int Convert(ChessPiece value, Type targetType, object parameter, CultureInfo culture) {
            // The setting is read on every conversion rather than cached, so a change of set
            // applies to conversions made after it. A null prefix is treated as the default set
            // with the empty prefix.
            var pieceSet = Mvx.Resolve<IUserSettingsService>().GetSettings().ChessPieceSetMetadata.NamePrefix ?? string.Empty;
            // Tuple keys compare by their components' equality, so a newly built pair finds the
            // stored entry: with prefix "1" and the white queen, the lookup returns
            // white_queen2_grey.
            if (images.TryGetValue(Tuple.Create(value, pieceSet), out int img)) {
                return img;
            }

            // Reached for a prefix other than "", "1" or "2", such as "3", or for a piece value
            // with no entry. An unknown set therefore draws this same placeholder for every piece
            // instead of throwing.
            return Resource.Drawable.cleartriangle;
        }
    }
}
