using System.Collections.Generic;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// The lines of a charge coin purchase detail.
    /// </summary>
    public class ChargeCoinShopDetailViewModel
    {
        public ChargeCoinShopDetailViewModel(List<string> details)
        {
            Details = details;
        }

        public List<string> Details { get; private set; }
    }
}
