using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.RtsClient;
using LibMrs.HttpClient;
using Belsavio.Dialog;
using Belsavio.Fluids;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.Scrollers;
using Belsavio.Dialog.DataModels;
using Belsavio.EnumDef;
using WelneLio.Extentions.Coroutine;
using WelneLio.Sql;
using Belsavio.Dialog.ViewModels;
using Belsavio.ResourceModel;
using Belsavio.ResourceModel.CommonProgressIndicator;
using Belsavio.ResourceModel.CommonProgressIndicator.Indicators;
using TaskNavigation.Behaviours;
using WelneLio.Extentions.Task;
using Belsavio.Platforms.PostProcess;
using Belsavio.Platforms;
using Belsavio.Platforms.PostProcess.UltraRez;
using Belsavio.ResourceModel.Audio;
using Belsavio.Platforms.Coroutines;

namespace Belsavio.Pages.Others
{
    public class OthersBlacklistPage : PageViewBase<MainScene>
    {
        [SerializeField]
        OthersBlacklistView _othersBlacklistView;

        /// <summary>
        /// This page adds nothing of its own; the view holds the list and the return button.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _othersBlacklistView.DataContext = DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersBlacklistView.AwaitReturn(ct);
        }
    }
}
