/*
 * Placeholder model for an empty enhancer slot on the detail screen.
 */
namespace Belsavio.Pages.Equipment
{
    public class EquipmentDetailEnhancerEmptyContentModel : IEquipmentDetailEnhancerContentModel
    {
        public EquipmentDetailEnhancerEmptyContentModel()
        {
        }
    }
}
