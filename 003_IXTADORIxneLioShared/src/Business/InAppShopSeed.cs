using System;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
	public static class InAppShopSeed
	{
		/// <summary>
		/// Every routine except AddBrainPowerXLPacks throws NotSupportedException immediately, so
		/// only that one changes data.
		/// </summary>
		public static async Task Start (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD BOARDS & PIECES
		// ADD BOARDS & PIECES
		public static async Task AddBoardsPieces (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD BRAIN POWER
		// ADD BRAIN POWER
		// ADD BRAIN POWER
		public static async Task AddBrainPower (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADDS NEW VIDEOS
		// ADDS NEW VIDEOS
		// ADDS NEW VIDEOS
		public static async Task AddNewVideos (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD RANDOM
		// ADD RANDOM
		// ADD RANDOM
		public static async Task AddRandomProducts (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD PROMO BUNDLES -DISCOUNTED PACK
		// ADD PROMO BUNDLES -DISCOUNTED PACK
		// ADD PROMO BUNDLES -DISCOUNTED PACK
		public static async Task AddPromoBundles (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD FREE VIDEOS
		// ADD FREE VIDEOS
		// ADD FREE VIDEOS
		public static async Task AddFreeVideos (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// UPDATES IMAGES & METADATA & AGE LEGACY
		// UPDATES IMAGES & METADATA & AGE LEGACY
		// UPDATES IMAGES & METADATA & AGE LEGACY
		public static async Task UpdateMetadataInLegacyVideosAndImages (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// UPDATES IMAGES & METADATA & AGE LEGACY
		// UPDATES IMAGES & METADATA & AGE LEGACY
		// UPDATES IMAGES & METADATA & AGE LEGACY
		public static async Task UpdateProductOrderAndImages (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD PHYSICAL PRODUCTS
		// ADD PHYSICAL PRODUCTS
		// ADD PHYSICAL PRODUCTS
		public static async Task AddPhysicalProducts (string masterKey)
		{
			throw new NotSupportedException("Do not run unless you know what you're doing! :)");
		}

		// ADD BRAIN POWER X (XLARGE PACKS)
		// ADD BRAIN POWER X (XLARGE PACKS)
		// ADD BRAIN POWER X (XLARGE PACKS)
		public static async Task AddBrainPowerXLPacks (string masterKey)
		{
			// Master-key access is switched on before any table is obtained, as the writes that
			// follow go through MSConnectionManager.MSClient.
			MSConnectionManager.ActivateMasterKeyAccess (masterKey);
			var productTable = MSConnectionManager.MSClient.GetTable<Product> ();

			// Metadata carries the amount granted as JSON, e.g. {"Currency":64000}; it is kept in
			// step with the number in Name because the two are set independently.
			var newProduct64 = new Product {
				Active = true,
				Name = "Brain Power x64000",
				Description = "The possibilities are almost infinite when you power up with blazingly fast 64,000 Brain Power. You’ll have plenty to spend on undos, hints and other nice stuff — and the power to become your best!",
				Discount = 0,
				Image = "http://res.cloudinary.com/store-assets/image/upload/v1445238334/store/store_item_small_brainpower_32000.jpg",
				DetailImage = "http://res.cloudinary.com/store-assets/image/upload/v1445238308/store/store_item_large_brainpower_32000.jpg",
				Metadata = JsonConvert.SerializeObject (new {
					Currency = 64000
				}),
				VisibleInShop = true,
				ProductType = ProductTypes.EnergyBundle,
				ProductCategory = ProductCategory.StoreProduct,
				Order = 50,
			};
			// Each insert is awaited before the next step; a failure here stops the routine,
			// leaving any earlier rows in place, and rerunning after a partial run inserts a
			// second copy of whatever was already added.
			await productTable.InsertAsync (newProduct64);

			// Order 49 against 50 for the 64000 pack fixes the relative position of the two new
			// packs in the shop listing.
			var newProduct128 = new Product {
				Active = true,
				Name = "Brain Power x128000",
				Description = "Some would say this is almost too much Brain Power to handle. What ever will you do with all this power? With enough to spend on undos, hints and other goodies for the foreseeable future, who knows? Maybe you’ll become the next chess World Champion?",
				Discount = 0,
				Image = "http://res.cloudinary.com/store-assets/image/upload/v1456399295/store/store_item_small_brainpower_64000.jpg",
				DetailImage = "http://res.cloudinary.com/store-assets/image/upload/v1456399296/store/store_item_large_brainpower_64000.jpg",
				Metadata = JsonConvert.SerializeObject (new {
					Currency = 128000
				}),
				VisibleInShop = true,
				ProductType = ProductTypes.EnergyBundle,
				ProductCategory = ProductCategory.StoreProduct,
				Order = 49,
			};
			await productTable.InsertAsync (newProduct128);

			// Grab a new - updated product collection to eliminate any inconsistencies
			productTable = MSConnectionManager.MSClient.GetTable<Product> ();
			// Only the first 100 products are fetched, so any product needed below must fall
			// within that page or it will not be found.
			var products = await productTable
				.Take(100)
				.ToListAsync();
			var priceTable = MSConnectionManager.MSClient.GetTable<ProductPrice> ();

			// The lookups below rely on both inserts above having completed, since they match the
			// new rows by exact Name; if a Name string changes in one place and not the other,
			// FirstOrDefault returns null and the .Id access throws.
			var product64 = products.FirstOrDefault (p => p.Name == "Brain Power x64000");
			// Both prices use the "DEFAULT" country code and a Price of 0, and point at the
			// product named "Real Currency" as their currency, so that product must exist or this
			// throws.
			var price64 = new ProductPrice {
				CountryCode = "DEFAULT",
				CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
				AndroidProductId = "mana_bundle_05",
				IosProductId = "ManaBundle05",
				Price = 0,
				ProductId = product64.Id,
			};
			await priceTable.InsertAsync (price64);

			var product128 = products.FirstOrDefault (p => p.Name == "Brain Power x128000");
			var price128 = new ProductPrice {
				CountryCode = "DEFAULT",
				CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
				AndroidProductId = "mana_bundle_06",
				IosProductId = "ManaBundle06",
				Price = 0,
				ProductId = product128.Id,
			};
			await priceTable.InsertAsync (price128);

			// This edits an existing row rather than inserting one, so it requires a product named
			// exactly "Brain Power x32000" to already exist in the fetched page.
			var product32 = products.FirstOrDefault (p => p.Name == "Brain Power x32000");
			product32.Image = "http://res.cloudinary.com/store-assets/image/upload/v1456399388/store/store_item_small_brainpower_48000.jpg";
			product32.DetailImage = "http://res.cloudinary.com/store-assets/image/upload/v1456399388/store/store_item_large_brainpower_48000.jpg";
			product32.Description = "Push the limits with a staggering 32,000 Brain Power to spend on hints, undos and new chess boards and chess pieces! Remember that on higher levels you need more Brain Power for hints and undos.";
			await productTable.UpdateAsync (product32);
		}

 	} // fe:Class
} // fe:Namespace
