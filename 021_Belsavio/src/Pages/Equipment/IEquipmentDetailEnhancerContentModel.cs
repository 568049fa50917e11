namespace Belsavio.Pages.Equipment
{
    /// <summary>
    /// An enhancer slot of the equipment detail page, empty or filled.
    /// </summary>
    public interface IEquipmentDetailEnhancerContentModel
    {
    }
}
