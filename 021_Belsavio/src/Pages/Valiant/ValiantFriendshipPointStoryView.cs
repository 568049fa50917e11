/*
 * Shows one hero's friendship-point story list and plays the story a player picks. OnStart applies
 * the bound page model's name, image id and story entries, and re-applies each one when the model
 * reports that property changed. SetBindingThis ties the list's click handling to the current
 * model: a veiled entry asks the model for its unlock condition and shows it in a dialog. Any
 * other entry fades the background music, lets the model run the story with drama and
 * reward-dialog callbacks, and then restarts the track that was playing at bind time. The owning
 * page awaits AwaitReturn to learn when the back button is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UnityEngine.EventSystems;
using Belsavio.Common;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.Navigatables;
using Belsavio.Controls;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantFriendshipPointStoryPageModel))]
    public class ValiantFriendshipPointStoryView : CommonView,
            IComposite,
            IDataContextType,
            IAssetConsumer,
            IAudioConsumer,
            IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _heroNameText;

        [SerializeField]
        private GameObject _heroContainer;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private CommonButton _returnButton;

        #region Properties
        /// <summary>
        /// Matches the type named in the DataContextType attribute, so both report the same model
        /// type.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantFriendshipPointStoryPageModel); }
        }

        /// <summary>
        /// Null while no DataContext is set; a DataContext of any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public ValiantFriendshipPointStoryPageModel ViewModel
        {
            get { return (ValiantFriendshipPointStoryPageModel)DataContext; }
        }
        #endregion

        #region OnStart
        /// <summary>
        /// The last block applies a model that is already set when OnStart runs, since the
        /// DataContextChanged handler only fires on later changes.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetBindingThis(this.ViewModel);

                this.SetValiantName(ViewModel?.ValiantName);
                this.SetValiantImageId(ViewModel != null ? ViewModel.ValiantImageId : 0);
                this.SetContentModels(ViewModel?.ContentModels);
            });

            // Property names not listed here are ignored, so a new bindable property needs its own
            // case.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ValiantName":
                        SetValiantName(ViewModel?.ValiantName);
                        break;
                    case "ValiantImageId":
                        SetValiantImageId(ViewModel != null ? ViewModel.ValiantImageId : 0);
                        break;
                    case "ContentModels":
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(this.ViewModel);

                this.SetValiantName(ViewModel?.ValiantName);
                this.SetValiantImageId(ViewModel != null ? ViewModel.ValiantImageId : 0);
                this.SetContentModels(ViewModel?.ContentModels);
            }
        }
        #endregion

        protected override void StartInternal()
        {
            // Runs before the labels are set, so bindings are in place before any text is written.
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_Common.Story;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetBindingThis(ValiantFriendshipPointStoryPageModel value)
        {
            // Captured once per binding, before any story fades the music, so it names the track
            // to restore after each story.
            var bgmName = this.GetPlayingBgmName();
            base.DataContextDisposables.Add(
                    _contentListView.ItemClicked.Subscribe<ValiantFriendshipPointStoryContentModel>(o =>
                    {
                        // Veiled stories cannot be played; their unlock condition is shown in a
                        // dialog instead.
                        if (o.Status == ValiantFriendshipPointStoryStatus.Veiled)
                        {
                            value.GetConditionDialogContentAsync(o.Outline).OnSuccess(content =>
                            {
                                this.GetDialogGroup().ShowModalDialogAsync(new TaskNavigation.Navigatables.Dialogs.CommonDialogModel(
                                    ScriptLocalization.TermDefinition_Common.Favorability,
                                    content,
                                    TaskNavigation.Navigatables.Dialogs.CommonDialogMode.OkOnly,
                                    new[] { ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.Return })).FireAndForget();
                            }).FireAndForget();
                        }
                        else
                        {
                            const bool stopWhenEnd = true;
                            this.FadeOut(AudioCategories.Bgm, 2f);
                            // The model gets the story id, the drama manager's player, a callback
                            // that shows rewards in a modal dialog, stopWhenEnd and the navigation
                            // token. Then runs whether the story succeeds or fails.
                            value.PlayStoryAsync(o.Outline.Id, this.GetDataBagValue<DramaManager>().PlayDramaAsync, (rewards, c) => this.GetDialogGroup().ShowModalDialogAsync(new RewardAcquisitionDialogModel(rewards), c), stopWhenEnd, this.GetNavigationToken()).Then(task =>
                            {
                                // With no track name to restore, the problem is logged through the
                                // ExceptionHandler instead of playing a track.
                                if (string.IsNullOrEmpty(bgmName))
                                    this.GetDataBagValue<ExceptionHandler>().SendUnexpectedExceptionLog(new ArgumentNullException("Can't play bgm that specified name is null."));
                                else
                                    this.Play(bgmName);

                                // Rethrows after the music is restored, so a failed story still
                                // reports its fault instead of being swallowed by Then.
                                if (task.IsFaulted)
                                    throw task.Exception;
                            }).FireAndForget();
                        }
                    })
                );
        }

        private void SetValiantName(string value)
        {
            _heroNameText.text = value;
        }

        /// <summary>
        /// Zero is passed when there is no model; the load is cancelled if this view is destroyed
        /// first.
        /// </summary>
        private void SetValiantImageId(int value)
        {
            _heroContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), value, base.CancelOnDestroy).FireAndForget();
        }

        private void SetContentModels(ValiantFriendshipPointStoryContentModel[] value)
        {
            _contentListView.ItemsSource = value;
        }

        /// <summary>
        /// The cancel sound is set before the task is made, so the click that completes it plays
        /// that sound.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
