namespace Belsavio.DataModels
{
  /// <summary>
  /// 建設する施設を持つ作業のインターフェイス。
  /// </summary>
  internal interface IJobBuilding
  {
    /// <summary>
    /// 建設する施設のプレースIDを取得する。
    /// </summary>
    int PlaceId
    {
      // Place ID of the facility being built.
      get;
    }
  }
}
