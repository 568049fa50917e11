/*
 * Shows one player mission row with a tag, reward thumbnail, shortened description, progress bar,
 * remaining time, and detail and complete buttons, all filled from a PlayerMissionContentModel
 * data context. StartInternal sets the fixed labels and button settings. It also calls OnStart,
 * which binds the current model and binds again whenever the data context changes. Subscriptions
 * made while binding go into DataContextDisposables, which ties them to the bound model. A
 * complete click on a completed mission pushes this view onto the click stream, and the owner then
 * reads Result, the model's Progress.
 */
using System;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Mission
{
    [DataContextType(typeof(PlayerMissionContentModel))]
    public partial class PlayerMissionContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IViewResult<PlayerMissionProgress>
    {
        /// <summary>
        /// Upper limit on the characters shown from the description. For example, a 50-character
        /// description shows only its first 38 characters.
        /// </summary>
        private const int MaxDescriptionLength = 38;

        [SerializeField]
        private CommonButton _detailButton;
        [SerializeField]
        private CanvasGroup _tagGroup;
        [SerializeField]
        private Image _tagImage;
        [SerializeField]
        private Text _tagText;
        /// <summary>
        /// These are the candidate tag sprites. SetTag picks the one whose name equals the mission
        /// type formatted by ToZeroPadding(3).
        /// </summary>
        [SerializeField]
        private Sprite[] _tagSprites;
        [SerializeField]
        private Text _remainderLabelText;
        [SerializeField]
        private Text _remainderTimeText;
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Text _progressLabelText;
        [SerializeField]
        private Slider _progressSlider;
        [SerializeField]
        private Text _progressValueText;
        [SerializeField]
        private CommonButton _completeButton;
        [SerializeField]
        private GameObject _collectedGroup;

        Type IDataContextType.DataContextType { get { return typeof(PlayerMissionContentModel); } }

        public PlayerMissionContentModel ViewModel
        {
            get
            {
                return (PlayerMissionContentModel)DataContext;
            }
        }

        /// <summary>
        /// The subscription is made before the initial check. A model assigned before start is
        /// bound here, and one assigned later is bound by the handler.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetReward(ViewModel == null ? null : ViewModel.Reward);
                SetDescription(ViewModel == null ? null : ViewModel.Description);
            })
            ;
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetReward(ViewModel == null ? null : ViewModel.Reward);
                SetDescription(ViewModel == null ? null : ViewModel.Description);
            }
        }

        /// <summary>
        /// This is the value handed out through IViewResult. It reads the bound model's Progress,
        /// so it needs a data context when it is read.
        /// </summary>
        public PlayerMissionProgress Result
        {
            get
            {
                return ViewModel.Progress;
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _remainderLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.UntilEnd;
            _progressLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Progress;
            _completeButton.Name = "CompleteButton";
            _completeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_QuestContent.CompleteExclamation;
            _completeButton.Sound = SoundEffectNames.GetQuestReward;
        }

        private void SetBindingThis(PlayerMissionContentModel value)
        {
            // State and tag are applied first. The buttons and progress are then wired from the
            // same model.
            SetState(value.IsCompleted, value.IsCollected);
            SetTag(value.Type, value.TagLabel);
            // The complete click is forwarded only for a completed mission. A mission that is
            // collected but not completed shows the button without this subscription.
            if (value.IsCompleted)
            {
                DataContextDisposables.Add(_completeButton.Click
                    .Subscribe(_ =>
                        _Click.OnNext(this)
                    )
                );
            }
            // The detail click starts a coroutine that shows the full description in a
            // confirmation message. The started task is not awaited here.
            DataContextDisposables.Add(_detailButton.Click
                .Subscribe(_ =>
                    TaskHelper.StartCoroutine(MissionSelectIterator(value), null).FireAndForget()
                )
            );
            // Progress is clamped to the requirement so the bar and the fraction never go past it.
            // For example, Point 7 with RequiredPoint 5 sets the slider to 5 of 5 and formats the
            // fraction from 5 and 5.
            var progress = Math.Min(value.Point, value.RequiredPoint);
            _progressSlider.maxValue = value.RequiredPoint;
            _progressSlider.value = progress;
            _progressValueText.text = TermExtensions.FormatFraction(progress, value.RequiredPoint);
            // The remaining-time text is refreshed every second for as long as this data context
            // stays bound.
            AddIntervalUpdateForDataContext(() => UpdateRemainderTime(value), TimeSpan.FromSeconds(1), true);
        }

        private void SetState(bool isCompleted, bool isCollected)
        {
            // The detail button is usable only while the mission is neither completed nor
            // collected. The complete button is visible once either flag is set, and the collected
            // group appears only when the mission is collected.
            _detailButton.Interactable = !isCollected && !isCompleted;
            _completeButton.gameObject.SetActive(isCompleted || isCollected);
            _collectedGroup.gameObject.SetActive(isCollected);
        }

        private void SetTag(int type, string tagLabel)
        {
            // The sprite lookup is by exact name. If no sprite matches, FirstOrDefault yields null
            // and the tag is hidden.
            var name = type.ToZeroPadding(3);
            var sprite = _tagSprites.FirstOrDefault(x => x.name == name);
            // The tag shows only when both a sprite and a non-empty label exist. Otherwise the
            // group is hidden by setting alpha to 0, and the previous sprite and text stay in
            // place.
            if (sprite != null && !string.IsNullOrEmpty(tagLabel))
            {
                _tagImage.sprite = sprite;
                _tagText.text = tagLabel;
                _tagGroup.alpha = 1;
            }
            else
            {
                _tagGroup.alpha = 0;
            }
        }

        private void SetReward(RewardPlan value)
        {
            _thumbnailContent.DataContext = value;
        }

        private void SetDescription(string value)
        {
            // Taking the smaller of the text length and 38 lets short text show whole and keeps
            // Substring inside the string.
            var length = Mathf.Min(value.Length, MaxDescriptionLength);
            _descriptionText.text = value.Substring(0, length);
        }

        private void UpdateRemainderTime(PlayerMissionContentModel data)
        {
            // A collected mission shows the invalid-time term instead of a countdown.
            _remainderTimeText.text = data.IsCollected
                ? I2.Loc.ScriptLocalization.TermDefinition.InvalidTime
                : data.RemainderTime.FormatShortTimeDays();
        }

        /// <summary>
        /// The mission's detail: what it asks for.
        /// </summary>
        private System.Collections.IEnumerator MissionSelectIterator(PlayerMissionContentModel value)
        {
            yield return this.GetDialogGroup().ShowConfirmationMessageAsync(value.Description);
        }
    }
}
