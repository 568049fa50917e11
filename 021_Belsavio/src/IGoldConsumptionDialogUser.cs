/// <summary>
/// A view that confirms gold spending through the GoldConsumptionDialogManager in its data bag.
/// </summary>
public interface IGoldConsumptionDialogUser : Belsavio.Dialog.IDialogUser
{
}
