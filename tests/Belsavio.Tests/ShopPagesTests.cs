using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Shop;
using Xunit;

namespace Belsavio.Tests
{
    // The shop pages' models over the mock server.
    [Collection("GameModel")]
    public class ShopPagesTests
    {
        // The shop opens on consumables, listed with the treasure boxes; it lists only what is for sale and never the
        // buy-and-use-only listings, and another kind selected lists that kind alone.
        [Fact]
        public Task ListsTheItemsForSaleOfTheSelectedKind() => GameModelTests.Run(game =>
        {
            var group = new ShopGroupModel(game);
            var listed = group.GetShopItems().ToArray();
            Assert.NotEmpty(listed);
            Assert.All(listed, x =>
            {
                Assert.True(x.ForSale);
                Assert.Contains(x.ItemType, new[] { ItemMasterType.Consumable, ItemMasterType.TreasureBox });
                Assert.NotEqual(SellingType.BuyAndUseOnly, x.Info.SellingInfo.Type);
            });

            group.SelectedType = ItemMasterType.Enhancer;
            Assert.All(group.GetShopItems(), x => Assert.Equal(ItemMasterType.Enhancer, x.ItemType));
            return Task.CompletedTask;
        });
    }
}
