/*
 * Help list page: shows the help groups, waits for Back, and produces a group either picked from
 * the list or built from a search keyword. AwaitClicked runs a list click and the search loop side
 * by side, and the first to yield a group supplies the result. The search loop waits for a submit
 * in the input field or a search button press, ignores empty text and warns when a keyword yields
 * no group. It repeats until a group is built or ct0 is cancelled.
 */
namespace Belsavio.Pages.Help
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Threading.Tasks;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;
    using Belsavio.Dialog;
    using Belsavio.DataModels;
    using SystemAsync;
    using TaskNavigation.Behaviours;
    using TaskNavigation.Navigatables.Dialogs;
    using System.Collections.Generic;
    using GeneratedCommon.Tasks;
    using GeneratedCommon;
    using static I2.Loc.ScriptLocalization;

    [DataContextType(typeof(HelpPageModel))]
    public class HelpPage : PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        OcInputField _inputField;
        [SerializeField]
        CommonButton _searchButton;
        [SerializeField]
        ListView _contentListView;
        [SerializeField]
        CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(HelpPageModel);
        public HelpPageModel ViewModel => (HelpPageModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetContentModels(ViewModel == null? null : ViewModel.ContentModels);
            });

            if (ViewModel != null)
            {
                SetContentModels(ViewModel == null? null : ViewModel.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = TermDefinition.TitleForHelp;
            _returnButton.Label = TermDefinition_Common.Back;
        }

        void SetContentModels(HelpGroupContentModel[] value) => _contentListView.DataContext = value;

        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// The result is the clicked row's GroupMaster or the custom group built from a search,
        /// whichever comes first.
        /// </summary>
        public Task<HelpGroupMaster> AwaitClicked(CancellationToken ct)
        {
            return AsyncExtensions.First(
                ct,
                ct0 => _contentListView.ItemClicked.ToFirstTask(ct0)
                    .OnSuccess(x => ((HelpGroupContentModel)x.EventArgs.Item).GroupMaster),
                ct0 => TaskHelper.StartCoroutine<HelpGroupMaster>(c => SearchIterator(c, ct0)));
        }

        IEnumerator SearchIterator(Action<HelpGroupMaster> setResult, CancellationToken ct0)
        {
            // Each pass handles one submission; the loop ends with a result, with an exception, or
            // when ct0 is cancelled.
            while(!ct0.IsCancellationRequested)
            {
                // Either pressing submit in the input field or clicking the search button starts a
                // search.
                yield return AsyncExtensions.First(
                    ct0,
                    ct1 => _inputField.Submitted.ToFirstTask(ct1),
                    ct1 => _searchButton.Click.ToFirstTask(ct1));

                // Throwing TaskCanceledException ends the coroutine without a result when the
                // model is gone or the wait was cancelled.
                if (ViewModel == null || ct0.IsCancellationRequested)
                    throw new TaskCanceledException();

                // Empty text is skipped silently, with no warning, and the loop waits for the next
                // submission.
                if (string.IsNullOrEmpty(_inputField.text))
                {
                    continue;
                }

                var master = ViewModel.CreateCustomHelpGroupMaster(_inputField.text);
                // Null from CreateCustomHelpGroupMaster leads to the HelpNotFound warning, after
                // which the user can search again.
                if (master == null)
                {
                    // Clears the current UI selection, taking focus off the input field, before
                    // the warning dialog is shown.
                    EventSystem.current.SetSelectedGameObject(null);
                    yield return this.GetDialogGroup().ShowWarningMessageAsync(
                                                                        TermDefinition_HelpPage.HelpNotFound,
                                                                        ct0);
                    continue;
                }

                // Passes the group to the task created by StartCoroutine and then ends the
                // coroutine.
                setResult(master);
                yield break;
            }
        }
    }
}
