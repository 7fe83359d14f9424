// Stands in for the game's server: the shop's transactions (wallet consumption and store purchases).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Body of api/registerconsumetransaction and api/registerpurchasetransaction; the list of
    /// transactions comes as a JSON string.
    /// </summary>
    public class TransactionsBody
    {
        public string UserId { get; set; }

        public string TransactionId { get; set; }

        public string PurchaseTransactions { get; set; }
    }

    /// <summary>
    /// One consume or purchase transaction of that list.
    /// </summary>
    public class TransactionItem
    {
        public string ProductId { get; set; }

        public string UserId { get; set; }

        public int AmountChange { get; set; }

        public string AndroidProductId { get; set; }

        public string IosProductId { get; set; }

        public string Receipt { get; set; }
    }

    public static class Shop
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/api/registerconsumetransaction", Http.Handler(context => Consume(context, store)));
            app.MapPost("/api/registerpurchasetransaction", Http.Handler(context => Purchase(context, store)));
        }

        /// <summary>
        /// Adds each amount change (negative when spent) to the caller's balance of that currency;
        /// nothing changes when a balance would go below 0 (400 NotEnoughCoins). Answers the
        /// balance of the last currency.
        /// </summary>
        static async Task<IResult> Consume(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<TransactionsBody>(context.Request);
            var items = Items(body);

            if (items == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Caller(context, store, body, out var error);
                if (error != null)
                    return error;

                if (items.Any(i => !Products.Catalogue.Any(p => p.Id == i.ProductId && p.ProductCategoryId == ProductCategory.Currency)))
                    return Http.Plain(StatusCodes.Status400BadRequest, "ProductNotFound");

                var balances = items.GroupBy(i => i.ProductId)
                    .ToDictionary(g => g.Key, g => Balance(user, g.Key) + g.Sum(i => i.AmountChange));

                if (balances.Values.Any(b => b < 0))
                    return Http.Plain(StatusCodes.Status400BadRequest, "NotEnoughCoins");

                foreach (var balance in balances)
                    user.Wallet[balance.Key] = balance.Value;

                return Http.Ok(Result(body.TransactionId, items, Balance(user, items.Last().ProductId)));
            }
        }

        /// <summary>
        /// Registers store purchases that carry the store's receipt: a brain power bundle adds its
        /// reward to the wallet, any other product goes to the inventory.
        /// </summary>
        static async Task<IResult> Purchase(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<TransactionsBody>(context.Request);
            var items = Items(body);

            if (items == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Caller(context, store, body, out var error);
                if (error != null)
                    return error;

                var products = items.Select(i => Products.Catalogue.FirstOrDefault(p => p.Id == i.ProductId && p.ProductCategoryId == ProductCategory.StoreProduct)).ToList();

                if (products.Any(p => p == null))
                    return Http.Plain(StatusCodes.Status400BadRequest, "ProductNotFound");

                if (items.Any(i => string.IsNullOrWhiteSpace(i.Receipt)))
                    return Http.Plain(StatusCodes.Status400BadRequest, "InvalidReceipt");

                foreach (var product in products)
                {
                    if (product.ProductTypeId == ProductType.EnergyBundle)
                        user.Wallet[Products.BrainPowerId] = Balance(user, Products.BrainPowerId) + Reward(product);
                    else if (!user.Inventory.Contains(product.Id))
                        user.Inventory.Add(product.Id);
                }

                return Http.Ok(Result(body.TransactionId, items, Balance(user, Products.BrainPowerId)));
            }
        }

        /// <summary>
        /// The transactions of the body, or null when they are missing or not a JSON list.
        /// </summary>
        static List<TransactionItem> Items(TransactionsBody body)
        {
            if (body == null || string.IsNullOrWhiteSpace(body.PurchaseTransactions))
                return null;

            try
            {
                var items = JsonSerializer.Deserialize<List<TransactionItem>>(body.PurchaseTransactions, Http.Json);
                return items != null && items.Count > 0 && items.All(i => i != null) ? items : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The user of the token, who must be the user the body and each transaction name.
        /// </summary>
        static UserRecord Caller(HttpContext context, Store store, TransactionsBody body, out IResult error)
        {
            var user = Http.CurrentUser(context, store, true, out error);

            if (error == null && (body.UserId != user.Id || Items(body).Any(i => !string.IsNullOrEmpty(i.UserId) && i.UserId != user.Id)))
                error = Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

            return user;
        }

        static int Balance(UserRecord user, string currencyProductId)
        {
            return currencyProductId != null && user.Wallet.TryGetValue(currencyProductId, out var amount) ? amount : 0;
        }

        static int Reward(ProductRecord product)
        {
            using (var metadata = JsonDocument.Parse(product.Metadata))
                return metadata.RootElement.TryGetProperty("reward", out var reward) ? reward.GetInt32() : 0;
        }

        static object Result(string transactionId, List<TransactionItem> items, int balance)
        {
            return new
            {
                error = "",
                balance,
                transactions = items.Select(i => new { transactionId, productId = i.ProductId, tokenId = Store.NewId() }).ToList()
            };
        }
    }
}
