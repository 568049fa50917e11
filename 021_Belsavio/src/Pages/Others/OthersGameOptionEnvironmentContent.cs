/*
 * Builds the sound and graphics sections of a game option panel and keeps them in step with an
 * OthersGameOptionEnvironmentContentModel. StartInternal fills localized labels and raises a named
 * notification whenever a volume slider moves. SetData then pushes the model's values into the
 * controls and calls OnDataInitialized, which selects the matching toggle in each option group and
 * subscribes toggle changes that write back into the model. Slider values reach the model through
 * the OnPropertyChanged override, and model changes come back through SourcePropertyChanged.
 * Resolution and FPS choices are written both to the model and to the IScreenSetting in the data
 * bag, and the two child views get view models built on the same model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// View bound to OthersGameOptionEnvironmentContentModel; the explicit IDataContextType member
    /// below returns the same type as this attribute.
    /// </summary>
    [DataContextType(typeof(OthersGameOptionEnvironmentContentModel))]
    public class OthersGameOptionEnvironmentContent : CommonView, IComposite, IDataContextType
    {
        #region SerializedField

        [SerializeField] private Text _soundHeaderText;
        /// <summary>
        /// Positional lists: index 0 is BGM, 1 is sound effects and 2 is voice, for labels, sliders
        /// and toggles alike, so each list needs at least three entries.
        /// </summary>
        [SerializeField] private List<Text> _soundLabelTexts;
        [SerializeField] private List<Slider> _soundVolumeSliders;
        [SerializeField] private List<Toggle> _soundVolumeToggles;
        /// <summary>
        /// Enabled or disabled as a whole by SetInteractable, following the play-voice toggle.
        /// </summary>
        [SerializeField] private CanvasGroup _voiceGroup;
        [SerializeField] private CommonToggle _playVoiceToggle;
        [SerializeField] private CommonToggle _playsNotificationSoundToggle;
        [SerializeField] private Text _playsNotificationSoundLabelText;
        [SerializeField] private Text _playsNotificationSoundCautionText;

        [SerializeField] private Text _graphicHeaderText;
        [SerializeField] private Text _graphicDescriptionText;
        [SerializeField] private Text _resolutionLabelText;
        /// <summary>
        /// Toggle order Low, Standard, High matches the index that GetToggleIndex(ResolutionType)
        /// produces and the ResolutionType each toggle sets in OnDataInitialized.
        /// </summary>
        [SerializeField] private List<CommonToggle> _resolutionToggles;
        [SerializeField] private Text _fpsLabelText;
        /// <summary>
        /// Index 0 is the 30 FPS toggle (FpsType.Middle) and index 1 the 60 FPS toggle
        /// (FpsType.High).
        /// </summary>
        [SerializeField] private List<CommonToggle> _fpsToggles;

        [SerializeField] private Text _marchLineLabelText;
        /// <summary>
        /// Four toggles in the order Lowest, Low, Middle, Unlimited; the switch in
        /// GetToggleIndex(MarchLineType) depends on this order.
        /// </summary>
        [SerializeField] private List<CommonToggle> _marchLineToggles;
        [SerializeField] private Text _extentOfFieldLabelText;
        /// <summary>
        /// Order Broad, Middle, Small, matching GetToggleIndex(ExtentOfFieldViewType).
        /// </summary>
        [SerializeField] private List<CommonToggle> _extentOfFieldToggles;
        [SerializeField] private Text _allianceChatLabelText;
        /// <summary>
        /// Order Low, Middle, High, matching GetToggleIndex(AllianceChatType).
        /// </summary>
        [SerializeField] private List<CommonToggle> _allianceChatToggles;

        [SerializeField] private OthersGameOptionRecordingModeView _recordingModeView;
        [SerializeField] private OthersGameOptionDisplayItemSettingView _displayItemSettingView;

        #endregion

        Type IDataContextType.DataContextType => typeof(OthersGameOptionEnvironmentContentModel);

        #region Private Properties

        /// <summary>
        /// Fixed indices into _soundVolumeSliders; a list with fewer than three sliders makes these
        /// throw when first read.
        /// </summary>
        private Slider BgmVolumeSlider => _soundVolumeSliders[0];
        private Slider SeVolumeSlider => _soundVolumeSliders[1];
        private Slider VoiceVolumeSlider => _soundVolumeSliders[2];

        #endregion

        #region Protected Methods

        protected override void StartInternal()
        {
            base.StartInternal();
            _soundHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Sound;
            _soundLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Bgm;
            _soundLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.SoundEffect;
            _soundLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Voice;
            _playVoiceToggle.Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.PlayVoice;
            _playsNotificationSoundLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.PlaysNotificationSound;
            _playsNotificationSoundCautionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.PlaySoundCautionText;

            // The per-channel sound toggles are display only: the user cannot flip them, and their
            // state is set solely through the BgmToggleIsOn, SeToggleIsOn and VoiceToggleIsOn
            // setters.
            _soundVolumeToggles.ForEach(x => x.interactable = false);
            // Each slider change raises a notification named after the matching binding property,
            // which is the name the OnPropertyChanged override checks before copying the slider
            // value into the model.
            BgmVolumeSlider.OnValueChangedAsObservable().Subscribe(_ => OnPropertyChanged(nameof(BgmVolume)));
            SeVolumeSlider.OnValueChangedAsObservable().Subscribe(_ => OnPropertyChanged(nameof(SeVolume)));
            VoiceVolumeSlider.OnValueChangedAsObservable().Subscribe(_ => OnPropertyChanged(nameof(VoiceVolume)));

            _graphicHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Graphics;
            _graphicDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent
                .CanBeAdjustedToYourDevicesCapabilityBatteryWillBeConsumedMoreWithFasterFPS;
            _resolutionLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.ScreenResolution;
            _resolutionToggles[0].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.LowImageQuality;
            _resolutionToggles[1].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Standard;
            _resolutionToggles[2].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.HighImageQuality;
            // On PC the whole resolution row, the label's parent object, is hidden; its toggles
            // are still labeled here and still wired in OnDataInitialized.
            if (ScreenSetting.IsPC)
            {
                _resolutionLabelText.transform.parent.gameObject.SetActive(false);
            }

            _fpsLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Fps;
            _fpsToggles[0].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.StandardFPS30;
            _fpsToggles[1].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.HighFPS60;

            _marchLineLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.MarchDisplayCount;
            _marchLineToggles[0].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.MarchLineLowest;
            _marchLineToggles[1].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.MarchLineLow;
            _marchLineToggles[2].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.MarchLineMiddle;
            _marchLineToggles[3].Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Nolimitation;

            _extentOfFieldLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.ExtentOfField;
            _extentOfFieldToggles[0].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Broad;
            _extentOfFieldToggles[1].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Middle;
            _extentOfFieldToggles[2].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.Small;

            _allianceChatLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.AllianceChatDisplayCount;
            _allianceChatToggles[0].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.AllianceChatLowest;
            _allianceChatToggles[1].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.AllianceChatLow;
            _allianceChatToggles[2].Label = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionEnvironmentContent.AllianceChatHigh;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs at the end of SetData for each model it receives; every subscription made here is
        /// added to DataContextDisposables, tying its lifetime to that collection.
        /// </summary>
        private void OnDataInitialized(OthersGameOptionEnvironmentContentModel data)
        {
            // The voice group's interactability starts out equal to IsVoicePlayable and is updated
            // again each time the play-voice toggle changes.
            SetInteractable(_voiceGroup, data.IsVoicePlayable);
            _playVoiceToggle.IsOn = data.IsVoicePlayable;
            DataContextDisposables.Add(_playVoiceToggle.IsOnChanged.Subscribe(isOn =>
            {
                data.IsVoicePlayable = isOn;
                SetInteractable(_voiceGroup, data.IsVoicePlayable);
            }));

            // Initial selections are made before the handlers below are attached, so these writes
            // happen while no handler from this method is listening yet.
            _resolutionToggles[GetToggleIndex(data.Resolution)].IsOn = true;
            _fpsToggles[GetToggleIndex(data.Fps)].IsOn = true;
            _marchLineToggles[GetToggleIndex(data.MarchLine)].IsOn = true;
            _extentOfFieldToggles[GetToggleIndex(data.ExtentOfField)].IsOn = true;
            _allianceChatToggles[GetToggleIndex(data.AllianceChat)].IsOn = true;

            // Where(isOn) keeps only the selecting edge: moving from Low to High emits false on
            // toggle 0, which is ignored, and true on toggle 2, which calls SetResolution(High).
            _resolutionToggles[0].IsOnChanged.Where(isOn => isOn).Subscribe(_ => SetResolution(ResolutionType.Low, data)).AddTo(DataContextDisposables);
            _resolutionToggles[1].IsOnChanged.Where(isOn => isOn).Subscribe(_ => SetResolution(ResolutionType.Middle, data)).AddTo(DataContextDisposables);
            _resolutionToggles[2].IsOnChanged.Where(isOn => isOn).Subscribe(_ => SetResolution(ResolutionType.High, data)).AddTo(DataContextDisposables);
            // Toggle 0 maps to FpsType.Middle, the base that GetToggleIndex(FpsType) subtracts, so
            // index and value stay consistent in both directions.
            _fpsToggles[0].IsOnChanged.Where(isOn => isOn).Subscribe(_ => SetFps(FpsType.Middle, data)).AddTo(DataContextDisposables);
            _fpsToggles[1].IsOnChanged.Where(isOn => isOn).Subscribe(_ => SetFps(FpsType.High, data)).AddTo(DataContextDisposables);
            // March line, extent of field and alliance chat choices are written only to the model,
            // unlike resolution and FPS, which also go to IScreenSetting.
            _marchLineToggles[0].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.MarchLine = MarchLineType.Lowest).AddTo(DataContextDisposables);
            _marchLineToggles[1].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.MarchLine = MarchLineType.Low).AddTo(DataContextDisposables);
            _marchLineToggles[2].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.MarchLine = MarchLineType.Middle).AddTo(DataContextDisposables);
            _marchLineToggles[3].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.MarchLine = MarchLineType.Unlimited).AddTo(DataContextDisposables);
            _extentOfFieldToggles[0].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.ExtentOfField = ExtentOfFieldViewType.Broad).AddTo(DataContextDisposables);
            _extentOfFieldToggles[1].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.ExtentOfField = ExtentOfFieldViewType.Middle).AddTo(DataContextDisposables);
            _extentOfFieldToggles[2].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.ExtentOfField = ExtentOfFieldViewType.Small).AddTo(DataContextDisposables);
            _allianceChatToggles[0].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.AllianceChat = AllianceChatType.Low).AddTo(DataContextDisposables);
            _allianceChatToggles[1].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.AllianceChat = AllianceChatType.Middle).AddTo(DataContextDisposables);
            _allianceChatToggles[2].IsOnChanged.Where(isOn => isOn).Subscribe(_ => data.AllianceChat = AllianceChatType.High).AddTo(DataContextDisposables);

            // Both child views get their own view model wrapping this same model instance.
            _recordingModeView.DataContext = new OthersGameOptionRecordingModeViewModel(data);
            _displayItemSettingView.DataContext = new OthersGameOptionDisplayItemSettingViewModel(data);

            // View-to-model direction only; model-to-view for this flag goes through the
            // PlaysNotificationSound setter.
            DataContextDisposables.Add(_playsNotificationSoundToggle.IsOnChanged.Subscribe(isOn =>
            {
                data.PlaysNotificationSound = isOn;
            }));
        }

        /// <summary>
        /// Turning off blocksRaycasts as well as interactable makes the group both refuse input and
        /// let pointer events pass through to whatever lies behind it.
        /// </summary>
        private void SetInteractable(CanvasGroup canvasGroup, bool interactable)
        {
            canvasGroup.interactable = interactable;
            canvasGroup.blocksRaycasts = interactable;
        }

        /// <summary>
        /// Starts the coroutine through TaskHelper and discards the task with FireAndForget, so the
        /// caller returns at once while the toggle re-enables later.
        /// </summary>
        private static void DisableFor(CommonToggle toggle, float seconds)
        {
            TaskHelper.StartCoroutine(DisableForIterator(toggle, seconds), null).FireAndForget();
        }

        /// <summary>
        /// The toggle is re-enabled after WaitForSeconds, which counts scaled game time, so a time
        /// scale of 0 delays it indefinitely.
        /// </summary>
        private static IEnumerator DisableForIterator(CommonToggle toggle, float seconds)
        {
            toggle.Interactable = false;
            yield return new WaitForSeconds(seconds);
            toggle.Interactable = true;
        }

        #endregion

        #region BindingProperty

        /// <summary>
        /// Reads and writes the slider directly; a write that changes the slider value fires its
        /// value-changed event and so raises the BgmVolume notification set up in StartInternal.
        /// </summary>
        [BindingProperty(nameof(BgmVolume))]
        public float BgmVolume
        {
            get => BgmVolumeSlider.value;
            set => BgmVolumeSlider.value = value;
        }

        /// <summary>
        /// Write-only: the toggle is set from the model, and nothing reads it back.
        /// </summary>
        [BindingProperty(nameof(BgmToggleIsOn))]
        public bool BgmToggleIsOn
        {
            set => _soundVolumeToggles[0].isOn = value;
        }

        [BindingProperty(nameof(SeVolume))]
        public float SeVolume
        {
            get => SeVolumeSlider.value;
            set => SeVolumeSlider.value = value;
        }

        [BindingProperty(nameof(SeToggleIsOn))]
        public bool SeToggleIsOn
        {
            set => _soundVolumeToggles[1].isOn = value;
        }

        [BindingProperty(nameof(VoiceVolume))]
        public float VoiceVolume
        {
            get => VoiceVolumeSlider.value;
            set => VoiceVolumeSlider.value = value;
        }

        [BindingProperty(nameof(VoiceToggleIsOn))]
        public bool VoiceToggleIsOn
        {
            set => _soundVolumeToggles[2].isOn = value;
        }

        #endregion

        #region Set Settings

        /// <summary>
        /// Stores the choice in the model and applies it to the IScreenSetting fetched from the
        /// data bag; SetFps below follows the same two steps for the frame rate.
        /// </summary>
        private void SetResolution(ResolutionType resolution, OthersGameOptionEnvironmentContentModel data)
        {
            data.Resolution = resolution;
            this.GetDataBagValue<IScreenSetting>().Resolution = resolution;
        }

        private void SetFps(FpsType fps, OthersGameOptionEnvironmentContentModel data)
        {
            data.Fps = fps;
            this.GetDataBagValue<IScreenSetting>().Fps = fps;
        }

        #endregion

        #region EnumConvert

        private int GetToggleIndex(ResolutionType type)
        {
            // The index is the enum's distance from Low, clamped to the toggle range. This
            // assumes Low, Middle and High are consecutive and in toggle order. For
            // example, if Low were 0 and High were 2, a stored value of 5 would clamp
            // to 2 and a value of -1 to 0, so an unknown value still selects an end toggle instead
            // of indexing out of range.
            return Mathf.Clamp((int)type - (int)ResolutionType.Low, 0, (int)ResolutionType.High - (int)ResolutionType.Low);
        }

        private int GetToggleIndex(FpsType type)
        {
            // Same scheme as resolution: the offset from Middle is clamped to 0..1, so any
            // out-of-range stored value still lands on one of the two FPS toggles.
            return Mathf.Clamp((int)type - (int)FpsType.Middle, 0, (int)FpsType.High - (int)FpsType.Middle);
        }

        /// <summary>
        /// Unlisted values select toggle 2, the Middle entry.
        /// </summary>
        private int GetToggleIndex(MarchLineType type)
        {
            switch (type)
            {
                case MarchLineType.Lowest:
                    return 0;
                case MarchLineType.Low:
                    return 1;
                case MarchLineType.Middle:
                    return 2;
                case MarchLineType.Unlimited:
                    return 3;
                default:
                    return 2;
            }
        }

        private int GetToggleIndex(ExtentOfFieldViewType type)
        {
            switch (type)
            {
                case ExtentOfFieldViewType.Broad:
                    return 0;
                case ExtentOfFieldViewType.Middle:
                    return 1;
                case ExtentOfFieldViewType.Small:
                    return 2;
                default:
                    // Unlisted values fall back to the Broad toggle.
                    return 0;
            }
        }

        /// <summary>
        /// Unlisted values select toggle 2, the High entry.
        /// </summary>
        private int GetToggleIndex(AllianceChatType type)
        {
            switch (type)
            {
                case AllianceChatType.Low:
                    return 0;
                case AllianceChatType.Middle:
                    return 1;
                case AllianceChatType.High:
                    return 2;
                default:
                    return 2;
            }
        }

        #endregion

        #region Bind

        /// <summary>
        /// Write-only; pushes the model's flag onto the toggle, whose own change handler in
        /// OnDataInitialized writes it back to the model.
        /// </summary>
        [BindingProperty(nameof(PlaysNotificationSound))]
        public bool PlaysNotificationSound
        {
            set => _playsNotificationSoundToggle.IsOn = value;
        }

        #endregion

        #region Data

        /// <summary>
        /// Direct cast of DataContext: gives null when it is null and throws when it holds another
        /// type.
        /// </summary>
        public OthersGameOptionEnvironmentContentModel ViewModel => (OthersGameOptionEnvironmentContentModel)DataContext;

        protected override void SetData(object source)
        {
            // this == null uses Unity's overloaded comparison, so a destroyed component ignores
            // late data instead of touching its released controls.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as OthersGameOptionEnvironmentContentModel;
            if (data == null)
            {
                // A model of the wrong type throws before base.SetData runs.
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof(OthersGameOptionEnvironmentContentModel));
            }

            // The base call comes first, then the typed overload fills the controls and wires the
            // handlers.
            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Volumes and flags are pushed before OnDataInitialized so the controls already show the
        /// model's values when its subscriptions attach.
        /// </summary>
        private void SetData(OthersGameOptionEnvironmentContentModel data)
        {
            BgmVolume = data.BgmVolume;
            BgmToggleIsOn = data.BgmToggleIsOn;
            SeVolume = data.SeVolume;
            SeToggleIsOn = data.SeToggleIsOn;
            VoiceVolume = data.VoiceVolume;
            VoiceToggleIsOn = data.VoiceToggleIsOn;
            PlaysNotificationSound = data.PlaysNotificationSound;
            OnDataInitialized(data);
        }

        /// <summary>
        /// View-to-model path for the three volumes: when the notification name matches a volume
        /// property, the current slider value is copied into the model; other names, or a
        /// DataContext of another type, change nothing.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = DataContext as OthersGameOptionEnvironmentContentModel;
            if (data == null)
            {
                return;
            }

            if (e.PropertyName == nameof(BgmVolume))
            {
                data.BgmVolume = BgmVolume;
            }
            if (e.PropertyName == nameof(SeVolume))
            {
                data.SeVolume = SeVolume;
            }
            if (e.PropertyName == nameof(VoiceVolume))
            {
                data.VoiceVolume = VoiceVolume;
            }
        }

        /// <summary>
        /// Model-to-view path for seven properties only; each event updates at most one control
        /// because each name is compared separately, while values such as Resolution or MarchLine
        /// are read once in OnDataInitialized.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as OthersGameOptionEnvironmentContentModel;
            if (data == null)
            {
                return;
            }

            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.BgmVolume))
            {
                // If the slider value actually changes, this raises the BgmVolume notification,
                // which copies the same value back into the model.
                BgmVolume = data.BgmVolume;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.BgmToggleIsOn))
            {
                BgmToggleIsOn = data.BgmToggleIsOn;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.SeVolume))
            {
                SeVolume = data.SeVolume;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.SeToggleIsOn))
            {
                SeToggleIsOn = data.SeToggleIsOn;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.VoiceVolume))
            {
                VoiceVolume = data.VoiceVolume;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.VoiceToggleIsOn))
            {
                VoiceToggleIsOn = data.VoiceToggleIsOn;
            }
            if (e.PropertyName == nameof(OthersGameOptionEnvironmentContentModel.PlaysNotificationSound))
            {
                PlaysNotificationSound = data.PlaysNotificationSound;
            }
        }

        #endregion
    }
}
