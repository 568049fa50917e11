namespace Belsavio.DataModels
{
  /// <summary>
  /// 条件を持つオブジェクトのインターフェイス。
  /// </summary>
  public interface IHasRequirement
  {
    /// <summary>
    /// 条件を取得する。
    /// </summary>
    System.Collections.Generic.IEnumerable<Belsavio.DataModels.Requirement> GetRequirements();
  }

}
