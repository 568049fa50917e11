/*
 * Gives an identifiable job a getter for its soldiers, typed as an enumerable sequence, not an
 * array.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
  /// <summary>
  /// 兵士を伴う作業のインターフェイス。
  /// </summary>
  public interface IJobSoldier : WelneLio.Inventories.IIdentifiable
  {
    /// <summary>
    /// 出撃している兵士を取得する。
    /// </summary>
    System.Collections.Generic.IEnumerable<Soldier> Soldiers
    {
      get;
    }
  }
}
