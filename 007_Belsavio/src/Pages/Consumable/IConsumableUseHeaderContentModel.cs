using System.ComponentModel;

namespace Belsavio.Pages.Consumable
{
    /// <summary>
    /// A header shown over the consumable use dialog; the dialog follows its property changes.
    /// </summary>
    public interface IConsumableUseHeaderContentModel : INotifyPropertyChanged
    {
    }
}
