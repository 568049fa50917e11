/*
 * Shows the profile of an NPC empire: its thumbnail, name and comment, plus the hero's thumbnail,
 * name and level. StartInternal sets the fixed localized labels and wires the hero and close
 * buttons, then OnStart links the view to NpcEmpireProfileDialogModel. A new data context redraws
 * every field, and a property change redraws only the named field. The ranking button runs a
 * coroutine that waits for the model's ranking request, then pushes either an error dialog or a
 * ranking dialog over this one.
 */
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using I2.Loc;
using GeneratedCommon.Tasks;

namespace Belsavio.Common.Profile
{
    [DataContextType(typeof(NpcEmpireProfileDialogModel))]
    public class NpcEmpireProfileDialog : ResultDialogBase<string>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        Text _titleText = null;

        [SerializeField]
        ContentControl _userImageContent = null;

        [SerializeField]
        Text _userHeaderText = null;

        [SerializeField]
        Text _userNameText = null;

        [SerializeField]
        ContentControl _heroContent = null;

        [SerializeField]
        Text _heroHeaderText = null;

        [SerializeField]
        Text _heroLevelText = null;

        [SerializeField]
        Text _heroNameText = null;

        [SerializeField]
        CommonButton _heroButton = null;

        [SerializeField]
        Text _commentText = null;

        [SerializeField]
        CommonButton _rankingButton = null;

        [SerializeField]
        CommonButton _closeButton = null;

        Type IDataContextType.DataContextType => typeof(NpcEmpireProfileDialogModel);
        public NpcEmpireProfileDialogModel ViewModel => (NpcEmpireProfileDialogModel)DataContext;

        private void OnStart()
        {
            // Redraws everything on each new data context; a null model returns early and leaves
            // the previous values on screen.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) { return; }
                SetBindingThis(ViewModel);
                SetUser(ViewModel?.User);
                SetHeroThumbnail(ViewModel?.HeroThumbnail);
                SetValiantLevel(ViewModel?.ValiantLevel ?? 0);
            });

            // Only the property named in the event is redrawn; any other name is ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.User):
                        SetUser(ViewModel?.User);
                        break;

                    case nameof(ViewModel.HeroThumbnail):
                        SetHeroThumbnail(ViewModel?.HeroThumbnail);
                        break;

                    case nameof(ViewModel.ValiantLevel):
                        SetValiantLevel(ViewModel?.ValiantLevel ?? 0);
                        break;
                }
            });

            // Applies a data context already present at start, so the first draw does not depend
            // on a change event arriving after subscription.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetUser(ViewModel?.User);
                SetHeroThumbnail(ViewModel?.HeroThumbnail);
                SetValiantLevel(ViewModel?.ValiantLevel ?? 0);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition_ProfileDialog.Profile;
            _userHeaderText.text = ScriptLocalization.TermDefinition_Common.NonPlayerCharacter;
            _heroHeaderText.text = ScriptLocalization.TermDefinition_Common.Hero;
            _heroButton.Label = ScriptLocalization.TermDefinition_Common.Hero;
            _heroButton.Click.Subscribe(_ =>
            {
                Close("Valiant");
            });
            _rankingButton.Label = ScriptLocalization.TermDefinition_Common.Ranking;
            _closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Click.Subscribe(_ =>
            {
                Close();
            });
            OnStart();
        }

        private void SetBindingThis(NpcEmpireProfileDialogModel value)
        {
            // The click handler captures the model passed in, and the subscription goes into
            // DataContextDisposables instead of living for the whole dialog like the hero and
            // close handlers.
            DataContextDisposables.Add(_rankingButton.Click.Subscribe(() =>
            {
                TaskHelper.StartCoroutine(ShowRankingAttackNpcEmpireDialogIterator(value), null).FireAndForget();
            }));
        }

        private void SetUser(NpcUser value)
        {
            _userImageContent.DataContext = new Views.User.UserThumbnailContentModel(value, false, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            _userNameText.text = value.Name;
            _commentText.text = value.NpcEmpireDisplayMaster.Comment;

        }

        private void SetHeroThumbnail(Views.Hero.HeroThumbnailContentModel value)
        {
            _heroContent.DataContext = value;
            _heroNameText.text = value.Hero.Name;
        }

        private void SetValiantLevel(int value)
        {
            // The level fills the first placeholder of the localized template.
            _heroLevelText.text = string.Format(ScriptLocalization.TermDefinition_ProfileDialog.LevelWithTagFormat, value);
        }

        private IEnumerator ShowRankingAttackNpcEmpireDialogIterator(NpcEmpireProfileDialogModel vm)
        {
            var response = vm.GetAttackNpcEmpireRankingsAsync();
            // A coroutine cannot await a Task, so the task is polled; each yield return null
            // resumes on the next frame.
            while (!response.IsCompleted)
            {
                yield return null;
            }
            if (response.IsFaulted)
            {
                // The || short-circuits, so the error dialog is pushed only while this dialog is
                // still open; the discard only turns the expression into a statement.
                var _ = IsClosed || new ExceptionHandlingDialog.ApiExceptionHandlingParameter(response.Exception, DataContext).Push(this);
            }
            else
            {
                IRanking selfRanking = null;
                IEnumerable<IRanking> rankings;

                // With no Self entry, the current list is shown unchanged and no row is passed as
                // the player's own.
                if (response.Result.Self == null)
                {
                    rankings = response.Result.CurrentRankings;
                }
                else
                {
                    selfRanking = response.Result.Self;
                    // A Self entry outside the top ten is appended after the current rankings. For
                    // example, ten entries plus Self at 57th give eleven rows with Self last. A
                    // Self entry inside the top ten is already listed, so nothing is added.
                    rankings = response.Result.Self.IsInTopTen ? response.Result.CurrentRankings.ToArray() : response.Result.CurrentRankings.Concat(new[] { response.Result.Self }).ToArray();
                }
                // The title reuses the already localized dialog title and adds the rankings term
                // in parentheses.
                var title = _titleText.text + " (" + ScriptLocalization.TermDefinition_MapDetailWindow.Rankings + ")";
                var items = new Views.Ranking.RankingDialogModel(title, rankings, selfRanking, 1, _rankingButton);
                new Views.Ranking.RankingDialogParameter { DataItems = items }.Push(this);
            }
        }
    }
}
