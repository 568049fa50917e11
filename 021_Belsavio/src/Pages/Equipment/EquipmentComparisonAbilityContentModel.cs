using Belsavio.DataModels;

namespace Belsavio.Pages.Equipment
{
    /// <summary>
    /// 装備比較画面でアビリティを表示する際に使用するモデルです。
    /// </summary>
    public class EquipmentComparisonAbilityContentModel : AbilityContentModel
    {
        readonly AbilityDisplay _anotherAbility;

        /// <summary>
        /// アビリティー情報
        /// </summary>
        /// <param name="ability">比較前 or 比較する装備のアビリティー情報</param>
        /// <param name="another">比較後 or 比較を行う装備するアビリティー情報</param>
        public EquipmentComparisonAbilityContentModel(AbilityDisplay ability, AbilityDisplay another = null) : base(ability)
        {
            // When no other ability is given, there is nothing to compare against, so
            // DifferenceGain is null.
            _anotherAbility = another;
        }

        /// <summary>
        /// 増分を取得します。
        /// </summary>
        public long? DifferenceGain => _anotherAbility == null ?  (long?)null : RawValue - _anotherAbility.Value;
    }
}
