namespace Belsavio.Pages.CrystalCastle
{
    /// <summary>
    /// A view from which the crystal castle's wish is decided.
    /// </summary>
    public interface ICrystalCastleWishDecider : Belsavio.Dialog.IDialogUser
    {
    }
}
