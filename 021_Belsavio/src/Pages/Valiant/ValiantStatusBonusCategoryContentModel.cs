/*
 * Accordion content model for a bonus category in the valiant status list; adds nothing beyond its
 * base constructor.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public class ValiantStatusBonusCategoryContentModel : AbilityAccordionContentModel, IValiantStatusContentModel
    {
        public ValiantStatusBonusCategoryContentModel(AbilityCodeGroup group, CityAbility cityAbility, bool isExpanded) :
            base(group, cityAbility, isExpanded)
        {
        }
    }
}
