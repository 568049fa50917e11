/*
 * Carries the enhancer that EnhancerDetailZoomDialog displays. The constructor sets it once, and
 * the dialog reads its ImageId.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using UniRx;
using SystemAsync;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerDetailZoomDialogModel
    {
        public EnhancerDetailZoomDialogModel(Belsavio.DataModels.Enhancer enhancer)
        {
            Enhancer = enhancer;
        }

        public Belsavio.DataModels.Enhancer Enhancer { get; private set; }
    }
}
