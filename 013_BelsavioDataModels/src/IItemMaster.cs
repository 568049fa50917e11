namespace Belsavio.DataModels
{
  /// <summary>
  /// アイテムのマスターデータのインターフェイス。
  /// </summary>
  public interface IItemMaster
  {
    /// <summary>
    /// アイテムの種類を取得する。
    /// </summary>
    ItemMasterType ItemType
    {
      // ItemType determines which kind of item this master describes.
      get;
    }
    /// <summary>
    /// 消耗品のグループの種類を取得する。
    /// </summary>
    ConsumableGroupType GroupType
    {
      // Consumable group type; its relevance to non-consumable item types is not defined here.
      get;
    }
    /// <summary>
    /// 種類に関係なく共通する情報を取得する。
    /// </summary>
    ItemInfo Info
    {
      get;
    }

  }

}
