/*
 * Contract for one store's purchase flow: setup, price lookup for SKU masters keyed by string,
 * buying by platform id with the game's SKU and group ids, and restoring from the store or the
 * game server.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Platforms.Payment
{
    /// <summary>
    /// A store's purchase flow: setup, price lookups, buying and restoring.
    /// </summary>
    public interface IPurchase
    {
        TaskCompletionSource<Null> TcsForLoadingOn { get; }

        Task InitializeAsync(bool force);

        Task<Dictionary<string, ProductItem>> GetProductIdsAsync(IEnumerable<SkuItemMaster> skuItemMasters);

        Task BuySkuItemAsync(string platformSkuId, int gameSkuId, int skuGroupId, bool awaitResultDialog);

        Task RestoreStoreAsync();

        Task<bool> RestoreGameServerAsync();
    }
}
