/*
 * Fills the detail panel for one field boss: banner, type icon, description, a list of per-level
 * achievement rows and the totals beneath them. OnStart pushes every model value into its widget
 * when the view starts with a model and again on each non-null data context change. After that it
 * updates only the widget whose property the model reports as changed. StartInternal runs OnStart
 * and then writes the fixed localized labels. Pressing the banner opens a zoom dialog for the
 * model's current image id.
 */
namespace Belsavio.Pages.Gallery
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using GeneratedCommon.Tasks;
    using Common;
    using Dialog;
    using Equipment;
    using ResourceModel;
    using TaskNavigation.Navigatables.Dialogs;
    using static I2.Loc.ScriptLocalization;

    [DataContextType(typeof(GalleryDetailFieldBossContentModel))]
    public class GalleryDetailFieldBossContent : CommonView, IDataContextType, IComposite, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        CommonButton _bossButton;
        [SerializeField]
        RawImage _bossRawImage;
        [SerializeField]
        Image _typeIconImage;
        [SerializeField]
        Text _discriptionHeaderText;
        [SerializeField]
        Text _discriptionText;
        [SerializeField]
        Text _achievementHeaderText;
        /// <summary>
        /// Needs at least four entries, filled in order with the level, kill count, attack count
        /// and reward column labels.
        /// </summary>
        [SerializeField]
        List<Text> _achievementLabelTexts;
        [SerializeField]
        ListView _achievementListView;
        /// <summary>
        /// Needs at least three entries: 0 holds the "Total" label, 1 the victory bonus total and 2
        /// the attack total, lining up with label columns 1 and 2.
        /// </summary>
        [SerializeField]
        List<Text> _achievementTotalTexts;

        Type IDataContextType.DataContextType => typeof(GalleryDetailFieldBossContentModel);
        public GalleryDetailFieldBossContentModel ViewModel => (GalleryDetailFieldBossContentModel)DataContext;

        void OnStart()
        {
            // A null data context returns early, so the widgets keep showing the previous model's
            // values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
                SetFieldBossImageId(ViewModel == null? 0 : ViewModel.FieldBossImageId);
                SetBossType(ViewModel == null? 0 : ViewModel.BossType);
                SetDescription(ViewModel == null? null : ViewModel.Description);
                SetAchievementContentModels(ViewModel == null? null : ViewModel.AchievementContentModels);
                SetTotalAttackCount(ViewModel == null? 0L : ViewModel.TotalAttackCount);
                SetTotalVictoryBonusCount(ViewModel == null? null : ViewModel.TotalVictoryBonusCount);
            });

            // Only the widget for the named property is refreshed; SetBindingThis is not run again
            // here, so the banner click handler is left as it is.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(GalleryDetailFieldBossContentModel.FieldBossImageId):
                        SetFieldBossImageId(ViewModel == null? 0 : ViewModel.FieldBossImageId);
                        break;
                    case nameof(GalleryDetailFieldBossContentModel.BossType):
                        SetBossType(ViewModel == null? 0 : ViewModel.BossType);
                        break;
                    case nameof(GalleryDetailFieldBossContentModel.Description):
                        SetDescription(ViewModel == null? null : ViewModel.Description);
                        break;
                    case nameof(GalleryDetailFieldBossContentModel.AchievementContentModels):
                        SetAchievementContentModels(ViewModel == null? null : ViewModel.AchievementContentModels);
                        break;
                    case nameof(GalleryDetailFieldBossContentModel.TotalAttackCount):
                        SetTotalAttackCount(ViewModel == null? 0L : ViewModel.TotalAttackCount);
                        break;
                    case nameof(GalleryDetailFieldBossContentModel.TotalVictoryBonusCount):
                        SetTotalVictoryBonusCount(ViewModel == null? null : ViewModel.TotalVictoryBonusCount);
                        break;
                }
            });

            // Applies a model that is already present when OnStart runs, so values appear without
            // waiting for a change event.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetFieldBossImageId(ViewModel == null? 0 : ViewModel.FieldBossImageId);
                SetBossType(ViewModel == null? 0 : ViewModel.BossType);
                SetDescription(ViewModel == null? null : ViewModel.Description);
                SetAchievementContentModels(ViewModel == null? null : ViewModel.AchievementContentModels);
                SetTotalAttackCount(ViewModel == null? 0L : ViewModel.TotalAttackCount);
                SetTotalVictoryBonusCount(ViewModel == null? null : ViewModel.TotalVictoryBonusCount);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _discriptionHeaderText.text = TermDefinition_Common.Details;
            _achievementHeaderText.text = TermDefinition_GalleryDetailFieldBossContent.BattleRecord;
            _achievementLabelTexts[0].text = TermDefinition_Common.Level;
            _achievementLabelTexts[1].text = TermDefinition_GalleryDetailFieldBossContent.KillCount;
            _achievementLabelTexts[2].text = TermDefinition_GalleryDetailFieldBossContent.AttackCount;
            _achievementLabelTexts[3].text = TermDefinition_Common.Reward;
            _achievementTotalTexts[0].text = TermDefinition_Common.Total;
        }

        void SetBindingThis(GalleryDetailFieldBossContentModel value)
        {
            // The handler reads value.FieldBossImageId at click time, so the zoom shows the image
            // id the model holds when the banner is pressed.
            DataContextDisposables.Add(_bossButton.Click.Subscribe(_ =>
            {
                // The coroutine's task is not awaited; the click handler returns at once while the
                // dialog opens.
                TaskHelper.StartCoroutine(ZoomIterator(value.FieldBossImageId)).FireAndForget();
            }));
        }

        void SetFieldBossImageId(int value) => _bossRawImage.SetFieldBossBannerAsync(this.GetAssetManager(), value).FireAndForget();

        void SetBossType(int value) => _typeIconImage.SetFieldBossTypeIconAsync(this.GetAssetManager(), value);

        IEnumerator ZoomIterator(int imageId)
        {
            var zoomDialogModel = new FieldBossDetailZoomDialogModel(imageId);
            var group = this.GetDialogGroup();

            // The coroutine waits until the dialog task completes; CancellationToken.None means
            // nothing here cancels that wait.
            yield return group.ShowAsync(zoomDialogModel, ct: CancellationToken.None);
        }

        void SetDescription(string value) => _discriptionText.text = value;

        void SetAchievementContentModels(GalleryDetailFieldBossAchievementContentModel[] value) => _achievementListView.DataContext = value;

        void SetTotalAttackCount(long value) => _achievementTotalTexts[2].text = value.ToSeparateString();

        /// <summary>
        /// A null total, as when the model hides it, shows "-"; the attack total is a plain long
        /// and has no such fallback.
        /// </summary>
        void SetTotalVictoryBonusCount(long? value) => _achievementTotalTexts[1].text = value != null? value.Value.ToSeparateString() : "-";
    }
}
