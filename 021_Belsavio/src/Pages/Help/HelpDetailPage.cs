/*
 * Help detail page: shows one help group's title and its list of entries, and lets the navigator
 * wait for the Back button. Title and content models are pushed in when the page starts with a
 * model and on each non-null data context change. No property change handler is subscribed, so
 * later changes to Title or ContentModels on the same model are not shown.
 */
namespace Belsavio.Pages.Help
{
    using UnityEngine;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine.UI;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using SystemAsync;
    using TaskNavigation.Behaviours;
    using GeneratedCommon.Tasks;
    using GeneratedCommon;
    using static I2.Loc.ScriptLocalization;

    [DataContextType(typeof(HelpDetailPageModel))]
    public class HelpDetailPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        ListView _contentListView;
        [SerializeField]
        CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(HelpDetailPageModel);
        public HelpDetailPageModel ViewModel => (HelpDetailPageModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetTitle(ViewModel == null? null : ViewModel.Title);
                SetContentModels(ViewModel == null? null : ViewModel.ContentModels);
            });

            if (ViewModel != null)
            {
                SetTitle(ViewModel == null? null : ViewModel.Title);
                SetContentModels(ViewModel == null? null : ViewModel.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _returnButton.Label = TermDefinition_Common.Back;
        }

        void SetTitle(string value) => _titleText.text = value;

        void SetContentModels(HelpDetailContentModel[] value) => _contentListView.DataContext = value;

        /// <summary>
        /// Sets the cancel sound before waiting; the task completes on the first Back click or ends
        /// through ct, and each call waits for a single click only.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
