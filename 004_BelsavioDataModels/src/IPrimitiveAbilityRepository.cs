namespace Belsavio.DataModels
{
    /// <summary>
    /// 有効な能力の合計値を取得できるオブジェクトを識別するインターフェイスです。
    /// </summary>
    public interface IPrimitiveAbilityRepository
    {
        /// <summary>
        /// 指定した <paramref name="pc" /> に関連づけられた能力の合計を返します。
        /// </summary>
        /// <param name="pc">調査するパラメータ</param>
        int GetActiveGainedValue(ParameterCode pc);

        /// <summary>
        /// 指定した <paramref name="ac" /> に関連づけられた能力の合計を返します。
        /// </summary>
        /// <param name="ac">調査するパラメータ</param>
        /// <param name="sum">加算の要否</param>
        int GetActiveGainedValue(AbilityCode ac, bool sum = false);

        /// <summary>
        /// 指定した <paramref name="pc" /> に関連づけられた能力の合計に <paramref name="boostRate" /> をかけた値を返します。
        /// </summary>
        /// <param name="pc">調査するパラメータ</param>
        /// <param name="boostRate">パラメータにかける倍率</param>
        int GetActiveGainedValueWithSpecifyBoost(ParameterCode pc, int boostRate);

        /// <summary>
        /// 指定した <paramref name="ac" /> に関連づけられた能力の合計に <paramref name="boostRate" /> をかけた値を返します。
        /// </summary>
        /// <param name="ac">調査するパラメータ</param>
        /// <param name="sum">加算の要否</param>
        /// <param name="boostRate">パラメータにかける倍率</param>
        int GetActiveGainedValueWithSpecifyBoost(AbilityCode ac, bool sum, int boostRate);
    }
}
