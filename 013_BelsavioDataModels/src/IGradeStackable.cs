namespace Belsavio.DataModels
{
  /// <summary>
  /// グレードを持つスタック可能なアイテムのインターフェイス。
  /// </summary>
  public interface IGradeStackable : IStackable, WelneLio.Inventories.IIdentifiable
  {
    /// <summary>
    /// グレードを取得または設定する。
    /// </summary>
    new int Grade
    {
      // Redeclared with a setter, so grade can be changed on a stackable item.
      get;
      set;
    }
  }
  /// <summary>
  /// グレードを持つスタック可能なアイテムのインターフェイス。
  /// </summary>
  public interface IGradeStackable<T> : IGradeStackable, IStackable, WelneLio.Inventories.IIdentifiable, IStackable<T>
    where T : IStackable<T>
  {
    /// <summary>
    /// 合成に必要なアイテムを取得する。
    /// </summary>
    System.Collections.Generic.IEnumerable<T> RequiredItems
    {
      // The items that combining consumes; T is constrained to stackable items of the same kind.
      get;
    }
    /// <summary>
    /// 合成後のアイテムを取得する。
    /// </summary>
    T CombinedItem
    {
      // The single item produced when RequiredItems are combined.
      get;
    }
  }

}
