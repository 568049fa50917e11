/*
 * Lookups over ValiantRepository.Valiants: one valiant by id, all valiants through GetItems, and
 * HasHero, which is true when Items holds any valiant.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ValiantRepositoryに存在する*sortableInventoryに用いる拡張メソッド群。
    /// 略語に関しては以下を採用する
    /// - r=repository
    /// </summary>
    public static class ValiantRepositoryExtensions
    {
        public static Valiant GetValiant(this ValiantRepository r, int id) => r.Valiants.GetItem(id);

        public static IEnumerable<Valiant> GetValiants(this ValiantRepository r) => r.Valiants.GetItems();

        public static bool HasHero(this ValiantRepository r) => r.Valiants.Items.Any();
    }
}
