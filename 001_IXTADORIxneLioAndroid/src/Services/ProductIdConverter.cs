/*
 * Maps between the shared StoreProductType values and the Android store's product id strings in
 * both directions, and lists every id for querying the store.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Services
{
    public class ProductIdConverter
    {
		/// <summary>
		/// These strings are the product ids the store knows. Their numeric suffixes do not follow
		/// the enum names, for example TrainingBeginner is "beginner_03".
		/// </summary>
		protected const string AdsFreeUpgrade = "ad_free_upgrade";
		protected const string Extra77Levels = "set_of_77_extra_levels";
		protected const string TrainingAdvanced01 = "advanced_01";
		protected const string TrainingAdvanced02 = "advanced_02";
		protected const string TrainingBeginner03 = "beginner_03";
		protected const string TrainingExpert01 = "expert_01";
		protected const string TrainingExpert02 = "expert_02";
		protected const string TrainingIntermediate02 = "intermediate_02";
		protected const string TrainingIntermediate03 = "intermediate_03";
		protected const string Magnometer = "magnometer"; // Supporter Pack 2016

		/// <summary>
		/// The list has ten ids, one for each StoreProductType that ConvertToString maps, so it
		/// always matches the switch below.
		/// </summary>
		public static List<string> GetAllProductIDs()
        {
            return new List<string>
            {
                ConvertToString(StoreProductType.TrainingAdvanced1),
				ConvertToString(StoreProductType.TrainingAdvanced2),
				ConvertToString(StoreProductType.TrainingBeginner),
                ConvertToString(StoreProductType.TrainingExpert1),
				ConvertToString(StoreProductType.TrainingExpert2),
				ConvertToString(StoreProductType.TrainingIntermediate1),
                ConvertToString(StoreProductType.TrainingIntermediate2),
				ConvertToString(StoreProductType.AdsFreeUpgrade),
                ConvertToString(StoreProductType.ExtraLevels),
				ConvertToString(StoreProductType.SupporterPack2016),
			};
        }

        /// <summary>
        /// For example, TrainingIntermediate1 gives "intermediate_02" and SupporterPack2016 gives
        /// "magnometer". Any value without a case, such as NotSupported, gives null.
        /// </summary>
        public static string ConvertToString(StoreProductType storeProductTypeType)
        {
            switch (storeProductTypeType)
            {
                case StoreProductType.ExtraLevels:
                    return Extra77Levels;
                case StoreProductType.TrainingAdvanced1:
                    return TrainingAdvanced01;
                case StoreProductType.TrainingAdvanced2:
                    return TrainingAdvanced02;
                case StoreProductType.TrainingBeginner:
                    return TrainingBeginner03;
                case StoreProductType.TrainingExpert1:
                    return TrainingExpert01;
                case StoreProductType.TrainingExpert2:
                    return TrainingExpert02;
                case StoreProductType.TrainingIntermediate1:
                    return TrainingIntermediate02;
                case StoreProductType.TrainingIntermediate2:
                    return TrainingIntermediate03;
                case StoreProductType.AdsFreeUpgrade:
                    return AdsFreeUpgrade;
                case StoreProductType.SupporterPack2016:
                    return Magnometer;
                default:
                    return null;
            }
        }

        /// <summary>
        /// This is the exact inverse of ConvertToString for the ten mapped products, so each round
        /// trip returns the starting value. The string switch is case-sensitive. Null or unknown
        /// ids give NotSupported, for example "Intermediate_02" or "beginner_01".
        /// </summary>
        public static StoreProductType ConvertToProduct(string productId)
        {
            switch (productId)
            {
                case Extra77Levels:
                    return StoreProductType.ExtraLevels;
                case TrainingAdvanced01:
                    return StoreProductType.TrainingAdvanced1;
                case TrainingAdvanced02:
                    return StoreProductType.TrainingAdvanced2;
                case TrainingBeginner03:
                    return StoreProductType.TrainingBeginner;
                case TrainingExpert01:
                    return StoreProductType.TrainingExpert1;
                case TrainingExpert02:
                    return StoreProductType.TrainingExpert2;
                case TrainingIntermediate02:
                    return StoreProductType.TrainingIntermediate1;
                case TrainingIntermediate03:
                    return StoreProductType.TrainingIntermediate2;
                case AdsFreeUpgrade:
                    return StoreProductType.AdsFreeUpgrade;
                case Magnometer:
                    return StoreProductType.SupporterPack2016;
                default:
                    return StoreProductType.NotSupported;
            }
        }
    }
}
