namespace Belsavio.DataModels
{
  /// <summary>
  /// 称号の能力を振り直すための消費のマスターデータのインターフェイス。
  /// </summary>
  public interface IInstanceAbilityRedrawRecipeMaster
  {
    /// <summary>
    /// コストを取得する。
    /// </summary>
    int Cost
    {
      get;
    }
    /// <summary>
    /// 消耗品や素材の消費を取得する。
    /// </summary>
    Material[] RequiredMaterials
    {
      // Consumables and materials consumed per redraw, besides Cost.
      get;
    }

  }

}
