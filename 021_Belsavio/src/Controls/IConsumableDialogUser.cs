using WelneLio.UI.Controls;

namespace Belsavio.Controls
{
    /// <summary>
    /// A view that shows item use and purchase dialogs through the ConsumableUseDialogManager in its data bag, and plays their sounds.
    /// </summary>
    public interface IConsumableDialogUser : Belsavio.Dialog.IDialogUser, IGoldConsumptionDialogUser, Belsavio.ResourceModel.IAudioConsumer
    {
    }
}
