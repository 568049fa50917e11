using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio.Pages
{
    /// <summary>
    /// The side menu's sale entry: the items on sale (Payment) for the player's progress (Quest).
    /// </summary>
    public class SideMenuSkuItemContentModel : DisposeOnDetachingBindableBase
    {
        public SideMenuSkuItemContentModel(PaymentModel payment, QuestModel quest)
        {
            Payment = payment;
            Quest = quest;
        }

        public PaymentModel Payment { get; private set; }
        public QuestModel Quest { get; private set; }
    }
}
