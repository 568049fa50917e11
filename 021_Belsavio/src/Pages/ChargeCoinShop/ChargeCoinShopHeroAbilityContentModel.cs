/*
 * Wraps one ability display and projects each of its abilities into an AbilityContentModel tagged
 * with its zero-based position in the source sequence.
 */
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// チャージコインショップ -> 能力開放 Tab -> ヒーロー/スキン -> スキル表示説明 DataModel
    /// </summary>
    public class ChargeCoinShopHeroAbilityContentModel : BindableBase
    {
        public ValiantTemplateAbilityDisplay Ability { get; private set; }
        public AbilityContentModel[] ContentModels { get; private set; }

        public ChargeCoinShopHeroAbilityContentModel(ValiantTemplateAbilityDisplay ability)
        {
            Ability = ability;
            // The index comes from Select's second lambda argument, so the first ability gets 0.
            ContentModels = ability.Abilities.Select((x, index) => new AbilityContentModel(x) { Index = index }).ToArray();
        }
    }
}
