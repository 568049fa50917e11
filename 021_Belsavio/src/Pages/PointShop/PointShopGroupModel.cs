/*
 * Gives the point shop page one shared place to reach a GameModel, its point shop model and its
 * repositories through shortcut properties. It builds the PointShopPageModel, which reads those
 * shortcuts back through this object. InitializeAsync only forwards to the point shop model's own
 * initialization.
 */
namespace Belsavio.Pages.PointShop
{
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using WelneLio;
    using WelneLio.Inventories;

    public class PointShopGroupModel
    {
        public PointShopGroupModel(
            GameModel gameModel)
        {
            GameModel = gameModel;
        }

        /// <summary>
        /// Each call creates a new page model bound to this group, and nothing is cached.
        /// </summary>
        public PointShopPageModel GetPointShop()
        {
            return new PointShopPageModel(this);
        }

        public GameModel GameModel { get; private set; }
        public Belsavio.Models.Children.PointShopModel Model => GameModel.PointShop;

        public EquipmentRepository EquipmentRepository => GameModel.Repository.EquipmentRepository;

        public ICurrentRepository CurrentRepository => GameModel.Repository.Current;
        public INotifyItemChangedInventory<ParameterIndexedValue> PointsRepository => GameModel.Repository.Points;

        public Task InitializeAsync(CancellationToken ct)
        {
            return Model.InitializeAsync(ct);
        }
    }
}
