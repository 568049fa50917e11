/*
 * Shows one alliance member's field-boss help request and turns clicks into a
 * FieldBossHelpRequestResult. When a model becomes the data context, or already is one at Start,
 * the view fills the requester, boss name, level, life bar, combo bonus and the awakening and
 * time-attack markers. SetBindingThis starts a once-per-second refresh of the remaining-life text
 * and writes the distance. Two click handlers set in StartInternal each fill Result differently
 * and then push this view through _Click: the help button sets a march target, the thumbnail sets
 * the requesting user.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.Views.User;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using Belsavio.Pages.Field;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceFieldBossHelpRequestContentModel))]
    public class AllianceFieldBossHelpRequestContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IViewResult<FieldBossHelpRequestResult>
    {
        [SerializeField]
        private ContentControl _userThumbnail;
        [SerializeField]
        private Text _userNameText;
        [SerializeField]
        private Text _distanceText;
        [SerializeField]
        private Image _timeAttackIconImage;
        [SerializeField]
        private RawImage _bossImage;
        [SerializeField]
        private Text _bossNameText;
        [SerializeField]
        private Text _bossLevelLabelText;
        [SerializeField]
        private Text _bossLevelValueText;
        [SerializeField]
        private Slider _bossLifeSlider;
        [SerializeField]
        private Text _bossLifeSliderText;
        [SerializeField]
        private GameObject _awakeningEffect;
        [SerializeField]
        private Text _comboBonusText;
        [SerializeField]
        private CommonButton _helpButton;
        
        #region プロパティ

        Type IDataContextType.DataContextType { get { return typeof(AllianceFieldBossHelpRequestContentModel); } }

        public AllianceFieldBossHelpRequestContentModel ViewModel { get { return (AllianceFieldBossHelpRequestContentModel)DataContext; } }

        /// <summary>
        /// Exactly one of User or FieldResult is non-null, depending on whether the thumbnail or
        /// the help button was clicked last; it stays null before any click.
        /// </summary>
        public FieldBossHelpRequestResult Result { get; private set; }

        #endregion

        #region 初期化

        /// <summary>
        /// Each new data context rebinds the timer and distance and redraws every field; the same
        /// steps run at once for a context already set at Start.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe((dc) =>
            {
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
                SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);
                SetUserName(ViewModel == null ? null : ViewModel.UserName);
                SetFieldBossImageId(ViewModel == null ? 0 : ViewModel.FieldBossImageId);
                SetFieldBossName(ViewModel == null ? null : ViewModel.FieldBossName);
                SetFieldBossLevel(ViewModel == null ? 0 : ViewModel.FieldBossLevel);
                SetFieldBossLifeValue(ViewModel == null ? 0 : ViewModel.FieldBossLifeValue);
                SetComboBonus(ViewModel == null ? null : ViewModel.ComboBonus);
                SetIsSelfRequest(ViewModel == null ? false : ViewModel.IsSelfRequest);
                SetIsAwakening(ViewModel == null ? false : ViewModel.IsAwakening);
                SetIsTimeAttackTarget(ViewModel == null ? false : ViewModel.IsTimeAttackTarget);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);
                SetUserName(ViewModel == null ? null : ViewModel.UserName);
                SetFieldBossImageId(ViewModel == null ? 0 : ViewModel.FieldBossImageId);
                SetFieldBossName(ViewModel == null ? null : ViewModel.FieldBossName);
                SetFieldBossLevel(ViewModel == null ? 0 : ViewModel.FieldBossLevel);
                SetFieldBossLifeValue(ViewModel == null ? 0 : ViewModel.FieldBossLifeValue);
                SetComboBonus(ViewModel == null ? null : ViewModel.ComboBonus);
                SetIsSelfRequest(ViewModel == null ? false : ViewModel.IsSelfRequest);
                SetIsAwakening(ViewModel == null ? false : ViewModel.IsAwakening);
                SetIsTimeAttackTarget(ViewModel == null ? false : ViewModel.IsTimeAttackTarget);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            _bossLevelLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.Level;
            // The button gets a fixed name and the OK sound.
            _helpButton.Name = "GoToHelpButton";
            _helpButton.Sound = SoundEffectNames.Ok;
            _helpButton.Click.Subscribe(_ =>
                {
                    // Builds a march toward the boss of the current ViewModel at click time, using
                    // the boss's own Relationship and false for the last argument.
                    var fieldResult = FieldResult.March(ViewModel.FieldBossHelp.FieldBoss, ViewModel.FieldBossHelp.FieldBoss.Relationship, false);
                    // User is left null so a listener can tell a march request from a profile
                    // request.
                    Result = new FieldBossHelpRequestResult(null, fieldResult);
                    _Click.OnNext(this);
                });
            _userThumbnail.Click.Subscribe(_ =>
                {
                    // The thumbnail click reports the requester's user outline with no field
                    // result, the inverse of the help button.
                    var user = ViewModel.FieldBossHelp.UserOutline;
                    Result = new FieldBossHelpRequestResult(user, null);
                    _Click.OnNext(this);
                });
            // OnStart runs last, after the click handlers exist, so a context bound at start is
            // already clickable.
            OnStart();
        }
        #endregion
        #region データバインディング

        private void SetBindingThis(AllianceFieldBossHelpRequestContentModel value)
        {
            // Every second the life text is rebuilt from the boss detail and the life value
            // captured at binding time; the registration is tied to the current data context.
            this.AddIntervalUpdateForDataContext(() => { UpdateRemainder(value.FieldBossHelp.FieldBoss, value.FieldBossLifeValue); }, TimeSpan.FromSeconds(1), true);
            SetDistance(value.Distance, value.CanMarch);
        }

        /// <summary>
        /// With a distance, the number is formatted with separators, coloured white when marching
        /// is possible or light red otherwise, and inserted into the distance format. Without one,
        /// the text is the OtherWorld term instead.
        /// </summary>
        private void SetDistance(double? distance, bool canMarch)
        {
            string distanceValue = distance.HasValue ? distance.Value.ToSeparateString() : I2.Loc.ScriptLocalization.TermDefinition_AllianceFieldBossHelpRequestContent.FieldBossDistanceEmpty;
            string valueStr = distanceValue.ToRichText(canMarch ? ColorConstants.White : ColorConstants.LightRed);
            _distanceText.text = distance.HasValue ? string.Format(I2.Loc.ScriptLocalization.TermDefinition_AllianceFieldBossHelpRequestContent.FieldBossDistanceFormat, valueStr) : I2.Loc.ScriptLocalization.TermDefinition.OtherWorld;
        }

        private void SetUserThumbnail(UserThumbnailContentModel value) { _userThumbnail.DataContext = value; }
        private void SetUserName(string value) { _userNameText.text = value; }
        /// <summary>
        /// The banner loads in the background; the returned task is not awaited.
        /// </summary>
        private void SetFieldBossImageId(int value) { _bossImage.SetFieldBossBannerAsync(this.GetAssetManager(), value).FireAndForget(); }
        private void SetFieldBossName(string value) { _bossNameText.text = value; }
        private void SetFieldBossLevel(int value) { _bossLevelValueText.text = value.ToString(); }
        private void SetFieldBossLifeValue(float value) { _bossLifeSlider.value = value; }
        private void SetComboBonus(FieldBossComboBonus value)
        {
            if(value != null)
            {
                int userCount = value.AttackerCount;
                // Bonus is read in units of 1/10000, so a Bonus of 1500 becomes 0.15 and prints as
                // "15%".
                string bonusValue = (value.Bonus/10000f).ToString("0%");
                _comboBonusText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition.BossAttackParticipationFormat, userCount, bonusValue);
            }
            else
            {
                // No bonus clears the text instead of leaving the previous row's value.
                _comboBonusText.text = string.Empty;
            }
        }

        private void SetIsSelfRequest(bool value)
        {
            // The label shows attack wording for the user's own request and go-to-help wording
            // otherwise; the click handler builds the same march result in both cases.
            _helpButton.Label = value ? I2.Loc.ScriptLocalization.TermDefinition.AttackFieldBoss : I2.Loc.ScriptLocalization.TermDefinition.GoToHelp;
        }

        private void UpdateRemainder(FieldDetailFieldBoss detail, float lifeValue)
        {
            // While time remains, the text comes from the boss detail. Once time is up, it shows
            // the life value as a percentage with one decimal followed by the time-out term; for
            // example, 0.4567 prints as "45.7%".
            if(detail.RemainderTime > TimeSpan.Zero)
            {
                _bossLifeSliderText.text = detail.GetLifeSliderText();
            }
            else
            {
                _bossLifeSliderText.text = lifeValue.ToString("0.0%") + I2.Loc.ScriptLocalization.TermDefinition.TimeOut;
            }
        }
        private void SetIsAwakening(bool value)
        {
            // activeSelf reads the object's own active flag, so SetActive is called only when that
            // flag must actually change.
            if (_awakeningEffect.gameObject.activeSelf != value)
            {
                _awakeningEffect.SetActive(value);
            }
        }
        private void SetIsTimeAttackTarget(bool value)
        {
            if (_timeAttackIconImage.gameObject.activeSelf != value)
            {
                _timeAttackIconImage.gameObject.SetActive(value);
            }
        }

        #endregion
    }
	
	/// <summary>
	/// Carries the outcome of a click on the help request: the requesting user from a thumbnail
	/// click, or the march field result from a help button click, with the other left null.
	/// </summary>
	public class FieldBossHelpRequestResult
    {
        public FieldBossHelpRequestResult(IUser user, FieldResult fieldResult)
        {
            User = user;
            FieldResult = fieldResult;
        }

        public IUser User { get; private set; }
        public FieldResult FieldResult { get; private set; }
    }
}
