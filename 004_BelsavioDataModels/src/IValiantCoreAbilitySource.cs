using System.Collections.Generic;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 英傑テンプレートの固有能力取得情報を表します。
    /// </summary>
    internal interface IValiantCoreAbilitySource
    {
        /// <summary>
        /// 紐づいている英傑テンプレートID
        /// </summary>
        int ValiantTemplateId { get; }

        /// <summary>
        /// 紐づいている英傑テンプレート固有能力
        /// </summary>
        IEnumerable<AbilityIndexedValue> Abilities { get; }

        /// <summary>
        /// 英傑に設定されている条件
        /// </summary>
        string RequiredCondition { get; }

        /// <summary>
        /// 必要な英傑テンプレートの等級
        /// </summary>
        int? RequiredTemplateGrade { get; }

        /// <summary>
        /// 必要な友好ポイントレベル
        /// </summary>
        int? RequiredFriendshipPointLevelLevel { get; }
    }
}
