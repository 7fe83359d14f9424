/*
 * Holds the wallet's fixed currency set and a Currency type that carries an amount and a product
 * id. Currency maps product types to currency types and builds itself from a Wallet entry matched
 * against known products. It also formats amounts, either in full with group separators or
 * abbreviated to thousands or millions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{

	public class UserWallet
	{
		/// <summary>
		/// The read-only wrapper blocks adding or removing entries, but each Currency's Amount
		/// stays settable. The Crown entry is named "Gold".
		/// </summary>
		public ReadOnlyDictionary<CurrencyType, Currency> Currencies = new ReadOnlyDictionary<CurrencyType, Currency>(
				new Dictionary<CurrencyType, Currency>{
					{ CurrencyType.Crown,  new Currency("Gold", CurrencyType.Crown, "" ) },
					{ CurrencyType.Energy, new Currency("Energy", CurrencyType.Energy,"" )  }
				}
		);
	}


	public class Currency
	{

        const string MillionAbbreviationSuffix = "M";
        const string ThousandAbbreaviationSuffix ="K";

		public string Name { get; protected set; }
		public CurrencyType Type { get; protected set; }

		public int Amount { get; set; } = 0;

		public string ProductId { get; set; }


        //Merkkauspalkissa viimeiseksi. Gonnstuu mallia "54 M"
        public string AbbreviatedAmount { 
            // Recomputed from Amount on every read.
            get { return AbbreviateAmount(Amount); }
        }

        public string AmountText
        {
            get
            {
                // "N0" prints no decimals and uses the culture's group separator, e.g. 12345 gives
                // "12,345" in en-US.
                return Amount.ToString("N0");
            
            }
        }

        /// <summary>
        /// Initializes the Currency class
        /// </summary>
        /// <param name="name">Name - Not in use</param>
        /// <param name="type">The CurrencyType (Gold or Energy)</param>
        /// <param name="productId">The productId used for paying the the currency and adding it to the wallet</param>
        /// <param name="amount">Set the default amount of this currency in the wallet</param>
        public Currency(string name, CurrencyType type, string productId, int amount = 0)
        {
            Name = name;
            Type = type;
            ProductId = productId;
            Amount = amount;
        }



        /// <summary>
        /// Gold maps to Crown and Token to Energy; every other product type maps to Default.
        /// </summary>
        public static CurrencyType GetCurrencyType(ProductTypes productType)
        {
            switch (productType)
            {
                case ProductTypes.Gold:
                    return CurrencyType.Crown;
                case ProductTypes.Token:
                    return CurrencyType.Energy;
                default:
                    return CurrencyType.Default;
            }
        }


		public static Currency FromWallet(Wallet wallet, IEnumerable<Product> availableProducts)
		{
            var product = availableProducts.FirstOrDefault(p => p.Id == wallet.ProductId);

            if (product!=null) { 
                return new Currency("", GetCurrencyType(product.ProductType), wallet.ProductId, wallet.Amount);
            }


            // An unmatched wallet yields a Default currency with an empty product id and amount 0,
            // discarding the wallet's amount.
            return new Currency("", CurrencyType.Default, "");        

        }

        public static string AbbreviateAmount(int amount)
        {

            // The comparison is strict, so exactly 1000000 takes the thousands branch: 1000000 /
            // 1000m gives "1000.0 K".
            if(amount > 1000000)
            {

                // Decimal division keeps the fraction, and "0.0" rounds it to one place: 2345678
                // gives "2.3 M".
                return string.Format("{0} {1}", (amount / 1000000m).ToString("0.0"), MillionAbbreviationSuffix);
            } else if(amount > 1000)
            {

                // 1500 gives "1.5 K", while 999999 rounds up to "1000.0 K".
                return string.Format("{0} {1}", (amount / 1000m).ToString("0.0"), ThousandAbbreaviationSuffix);

            }

            // Amounts up to 1000, including zero and negatives, are shown in full, so 1000 gives
            // "1,000".
            return amount.ToString("N0");

        }


	}


}
