using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeTransmigrateWorldMock()
        {
            Api.RegisterGetTransmigrateWorldMock(GetTransmigrateWorld);
        }

        /// <summary>
        /// The world a transmigration leads to: the newest of the listed worlds that is neither
        /// full nor in maintenance, other than the user's own.
        /// </summary>
        Task<GetTransmigrateWorldResponse> GetTransmigrateWorld(GetTransmigrateWorldRequest arg)
        {
            var home = GetSyncDifferenceBuffer().Repository.World.Item.Id;
            var world = CreateWorlds().Last(x => !x.IsMax && !x.IsMaintenance && x.Id != home);
            return WithDelay(new GetTransmigrateWorldResponse(world));
        }
    }
}
