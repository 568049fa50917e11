namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// Asks for the dialog of the name to be shown with the data context.
    /// </summary>
    public interface ITransitionRequest
    {
        void Request(string name, object dataContext);
    }
}
