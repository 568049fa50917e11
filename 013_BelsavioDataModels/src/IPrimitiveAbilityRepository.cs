namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="AbilityCollection"/>のインターフェイス。
  /// </summary>
  public interface IPrimitiveAbilityRepository
  { 
    /// <summary>
    /// パラメータ由来の能力上昇値を取得する。
    /// </summary>
    int GetActiveGainedValue(ParameterCode pc);

    /// <summary>
    /// 能力由来の能力上昇値を取得する。
    /// </summary>
    int GetActiveGainedValue(AbilityCode ac, bool sum = false);

    /// <summary>
    /// パラメータ由来の能力上昇値を、特定の倍率の効果にした場合の値を取得する。
    /// </summary>
    int GetActiveGainedValueWithSpecifyBoost(ParameterCode pc, int boostRate);

    /// <summary>
    /// 能力由来の能力上昇値を、特定の倍率の効果にした場合の値を取得する。
    /// </summary>
    int GetActiveGainedValueWithSpecifyBoost(AbilityCode ac, bool sum, int boostRate);
  }
}
