using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business
{
  /// <summary>
  /// Migration to give every existing user the Extra Levels they already earned in the store but were sent to
  /// User#Id in android store which could be different from device to device.
  /// </summary>
  public static class AndroidFreeProductsMigration
  {
    /// <summary>
    /// Grants the Extra Levels product to every user found on a free Android Extra77Levels
    /// purchase, as a new purchase transaction under that user's id.
    /// </summary>
    public static async Task Start(string masterKey)
    {
      // Master key access must be active before any table read or write below.
      MSConnectionManager.ActivateMasterKeyAccess(masterKey);

      try
      {
        // Loaded once so the product id lookup needs no request per purchase.
        List<Product> products = await MSConnectionManager.MSClient.GetTable<Product>().ToListAsync();

        // Every known transaction that was sent to a wrong user id.
        List<Purchase> purchases = await MSConnectionManager.MSClient
          .GetTable<Purchase>()
          .Where(p => p.AndroidTransactionId.Contains("Free") && p.AndroidProductId == "Extra77Levels")
          .Take(1000)
          .OrderByDescending(p => p.UserId)
          .ToListAsync();

        foreach (var purchase in purchases)
        {
          // A purchase without a user id has no one to grant the product to.
          if (string.IsNullOrWhiteSpace(purchase.UserId))
            continue;

          var productService = new ProductService(true);

          // Verify the type of the product and retrieve the corresponding id
          string productId = null;

          // Only Extra77Levels maps to a product; any other id leaves productId null and the
          // purchase is skipped.
          if (purchase.AndroidProductId == "Extra77Levels")
          {
            productId = products.FirstOrDefault(p => p.Name == "Extra Levels").Id;
          }

          if (string.IsNullOrWhiteSpace(productId))
            continue;

          // Every grant gets a fresh transaction id, so running the job again registers the grant
          // again.
          var transactionId = Guid.NewGuid().ToString();

          await productService.RegisterPurchaseTransaction(purchase.UserId, transactionId, new List<PurchaseTransaction>
          {
            new PurchaseTransaction {ProductId = productId}
          });
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
  }
}
