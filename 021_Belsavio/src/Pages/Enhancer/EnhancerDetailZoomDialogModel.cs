using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Main;
using Belsavio.NetworkModelExtension;
using Belsavio.ResourceModel;
using Belsavio.Text;
using Belsavio.Text.ViewModels;
using WelneLio;
using WelneLio.Netwotk;
using UniRx;
using WelneLio.Logger;
using Belsavio.BenefitProvider;
using SystemAsync;
using WelneLio.Client;
using Belsavio.Extensions.ActualTransactions;
using Belsavio.Offer;
using Belsavio.Shop;
using Belsavio.Common.UI.Dialog;
using Belsavio.Partners;
using Belsavio.Communication;
using WelneLio.UI.Controls.Adapters;

namespace Belsavio.Pages.Enhancer
{
    /// <summary>
    /// Holds the item whose image the zoom dialog shows; it is set once at construction.
    /// </summary>
    public class EnhancerDetailZoomDialogModel
    {
        public EnhancerDetailZoomDialogModel(Belsavio.DataModels.Enhancer enhancer)
        {
            Enhancer = enhancer;
        }

        public Belsavio.DataModels.Enhancer Enhancer { get; private set; }
    }
}
