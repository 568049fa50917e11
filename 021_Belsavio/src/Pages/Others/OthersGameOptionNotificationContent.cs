/*
 * Shows the notification options screen and keeps it in step with
 * OthersGameOptionNotificationContentModel. StartInternal fills in localized texts and limits the
 * three threshold inputs to integers. Binding starts in SetData(object), which checks the type,
 * calls the base, then assigns the bound properties (push contents, sleep mode, thresholds) and
 * finally calls OnDataInitialized, which wires the toggles, the change-time button and the inputs
 * back to the model through subscriptions owned by DataContextDisposables. SourcePropertyChanged
 * copies model changes into the view, while OnPropertyChanged pushes only a changed
 * SleepModeOption back to the model. On PC (ScreenSetting.IsPC) the SleepModeOption and threshold
 * setters return without storing anything or updating the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersGameOptionNotificationContentModel))]
	public partial class OthersGameOptionNotificationContent : CommonView, IDialogUser
	{
		[SerializeField]
		Text _pushNotificationHeaderText;

		[SerializeField]
		ListView _pushNotificationContentListView;

		[SerializeField]
		Text _timeHeaderText;

		/// <summary>
		/// Four texts in the order start hour, start minute, end hour, end minute; the
		/// SleepModeOption setter writes indexes 0 to 3, so fewer entries throw.
		/// </summary>
		[SerializeField]
		List<Text> _timeValueTexts;

		/// <summary>
		/// Also read by index 0 to 3 in StartInternal, matching the value texts: hour,
		/// from-minutes, hour, to-minutes.
		/// </summary>
		[SerializeField]
		List<Text> _timeLabelTexts;

		[SerializeField]
		CommonButton _setTimeButton;

		[SerializeField]
		GameObject _vibrationGroup;

		[SerializeField]
		Text _vibrationHeaderText;

		/// <summary>
		/// Indexed by each VibrationType's position in Enum.GetValues, so the list needs at least
		/// as many toggles as the enum has values.
		/// </summary>
		[SerializeField]
		List<CommonToggle> _vibrationToggles;

		[SerializeField]
		Text _notificationPositionHeaderText;

		[SerializeField]
		Text _notificationPositionDescriptionText;

		[SerializeField]
		CommonToggle _notificationPositionToggle;

		[SerializeField]
		GameObject _thresholdGroup;

		[SerializeField]
		Text _thresholdHeaderText;

		[SerializeField]
		Text _thresholdDescriptionText;

		[SerializeField]
		ThresholdProperty _scoutingThresholdProperty;

		[SerializeField]
		ThresholdProperty _attackingThresholdProperty;

		[SerializeField]
		ThresholdProperty _rallyAttackingThresholdProperty;

		/// <summary>
		/// Groups the description, input field and label of one stronghold-level threshold row.
		/// Copies of this struct still point at the same Unity components, so setting text or
		/// contentType through the getters changes the real controls.
		/// </summary>
		[Serializable]
		struct ThresholdProperty
		{
			[SerializeField]
			Text _description;

			[SerializeField]
			InputField _inputField;

			[SerializeField]
			Text _label;

			public Text Description { get { return this._description; } }

			public InputField InputField { get { return this._inputField; } }

			public Text Label { get { return this._label; } }
		}

		/// <summary>
		/// Only sets texts and input types; values come later from SetData.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			this._pushNotificationHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.TypeOfPushNotification;
			this._timeHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.TimeToTemporarilyMutePushNotification;
			this._timeLabelTexts[0].text = ScriptLocalization.TermDefinition_Common.Hour;
			this._timeLabelTexts[1].text = ScriptLocalization.TermDefinition_Common.FromMinutes;
			this._timeLabelTexts[2].text = ScriptLocalization.TermDefinition_Common.Hour;
			this._timeLabelTexts[3].text = ScriptLocalization.TermDefinition_Common.ToMinutes;
			this._setTimeButton.Label = ScriptLocalization.TermDefinition_Common.Change;
			this._notificationPositionHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.NotificationPositionSettingTitle;
			this._notificationPositionDescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.NotificationPositionSettingDescription;
			this._notificationPositionToggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.NotificationPositionSetting;
			this._thresholdHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.PushNotificationOptionDetailHeader;
			this._thresholdDescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.PushNotificationOptionDetailDesc;
			// Integer-only entry keeps the text in a form ParseInt can read when editing ends.
			this._scoutingThresholdProperty.InputField.contentType = InputField.ContentType.IntegerNumber;
			this._scoutingThresholdProperty.Description.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.PushNotificationOptionDetailScoutingStronghold;
			this._scoutingThresholdProperty.Label.text = ScriptLocalization.TermDefinition_Common.EqualToOrMoreThan;
			this._attackingThresholdProperty.InputField.contentType = InputField.ContentType.IntegerNumber;
			this._attackingThresholdProperty.Description.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.PushNotificationOptionDetailAttackingStronghold;
			this._attackingThresholdProperty.Label.text = ScriptLocalization.TermDefinition_Common.EqualToOrMoreThan;
			this._rallyAttackingThresholdProperty.InputField.contentType = InputField.ContentType.IntegerNumber;
			this._rallyAttackingThresholdProperty.Description.text = ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.PushNotificationOptionDetailRallyAttackingStronghold;
			this._rallyAttackingThresholdProperty.Label.text = ScriptLocalization.TermDefinition_Common.EqualToOrMoreThan;
		}

		/// <summary>
		/// バイブに対応しているかどうかを調べる
		/// </summary>
		/// <returns>サポートしているかどうか</returns>
		bool SupportsVibration
		{
			get
			{
				return SystemInfo.supportsVibration;
			}
		}

		/// <summary>
		/// Runs last in SetData, after the bound properties are assigned. Each subscription it
		/// makes is added to DataContextDisposables.
		/// </summary>
		void OnDataInitialized(OthersGameOptionNotificationContentModel data)
		{
			// 通知のバイブ設定のトグル推移
			this.InitializeVibrationToggle(data);

			// The toggle maps on to Top and off to Bottom; any other position value shows as off,
			// and the next change writes Bottom or Top.
			this._notificationPositionToggle.IsOn = data.GetNotificationPosition() == NotificationPositionType.Top;
			// Every toggle change writes right away; on becomes Top and off becomes Bottom.
			this._notificationPositionToggle.IsOnChanged
				.Subscribe(isOn =>
				{
					data.SetNotificationPosition(isOn ? NotificationPositionType.Top : NotificationPositionType.Bottom);
				})
				.AddTo(this.DataContextDisposables);

			this.InitializePushNotificationSettings(data);
		}

		/// <summary>
		/// The threshold group, the time section and the list's parent all follow
		/// UsePushNotificationService. When the service is off they stay hidden and the early
		/// return skips wiring the button and the inputs.
		/// </summary>
		void InitializePushNotificationSettings(OthersGameOptionNotificationContentModel data)
		{
			this._thresholdGroup.SetActive(data.UsePushNotificationService);
			// Two levels up from the header text is the container that holds the whole time row.
			this._timeHeaderText.transform.parent.parent.gameObject.SetActive(data.UsePushNotificationService);
			this._pushNotificationContentListView.transform.parent.gameObject.SetActive(data.UsePushNotificationService);
			if (!data.UsePushNotificationService) return;

			this._setTimeButton.Click
				.Subscribe(_ =>
				{
					// Each click starts a new dialog coroutine and does not wait for it.
					WelneLio.TaskHelper.StartCoroutine(this.ShowSleepModeDialogIterator(), null).FireAndForget();
				})
				.AddTo(this.DataContextDisposables);

			// 要塞LvThreshold
			this._scoutingThresholdProperty.InputField.text = data.ThresholdToSendPushNotificationOption.StrongholdLevelForScout.ToString();
			// The model is updated only when editing ends, not on each keystroke, with the text
			// read by ParseInt(0).
			this._scoutingThresholdProperty.InputField.onEndEdit.AsObservable()
				.Subscribe(_ => data.SetScoutingStrongholdLevel(this._scoutingThresholdProperty.InputField.ParseInt(0)))
				.AddTo(this.DataContextDisposables);
			this._attackingThresholdProperty.InputField.text = data.ThresholdToSendPushNotificationOption.StrongholdLevelForAttack.ToString();
			this._attackingThresholdProperty.InputField.onEndEdit.AsObservable()
				.Subscribe(_ => data.SetAttackingStrongholdLevel(this._attackingThresholdProperty.InputField.ParseInt(0)))
				.AddTo(this.DataContextDisposables);
			this._rallyAttackingThresholdProperty.InputField.text = data.ThresholdToSendPushNotificationOption.StrongholdLevelForRallyAttack.ToString();
			this._rallyAttackingThresholdProperty.InputField.onEndEdit.AsObservable()
				.Subscribe(_ => data.SetRallyAttackingStrongholdLevel(this._rallyAttackingThresholdProperty.InputField.ParseInt(0)))
				.AddTo(this.DataContextDisposables);
		}

		/// <summary>
		/// Gives the localized label for each vibration type. A type with no case throws
		/// ArgumentOutOfRangeException. Because InitializeVibrationToggle asks for every enum
		/// value, a new enum member without a case fails during binding, after that toggle's state
		/// and subscription are already set.
		/// </summary>
		string GetVibrationToggleLabel(VibrationType type)
		{
			switch (type)
			{
				case VibrationType.JobBuildingCompleted:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.BuildingCompleted;

				case VibrationType.JobMarchGoBackCompleted:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.SoldierHeroReturned;

				case VibrationType.JobResearchCompleted:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.ResearchCompleted;

				case VibrationType.JobCraftEquipmentCompleted:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.CreationOrEnhancementOfEquipmentCompleted;

				case VibrationType.JobBoostCompleted:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.BoostEffectExpired;

				case VibrationType.AttackFromOther:
					return ScriptLocalization.TermDefinition_OthersGameOptionNotificationContent.AttackFromOther;

				default:
					throw new ArgumentOutOfRangeException("未定義のタイプが指定されました");
			}
		}

		/// <summary>
		/// Write-only. The array becomes the list view's own DataContext, and the list view builds
		/// its items from it.
		/// </summary>
		[BindingProperty("PushNotificationContents")]
		public OthersPushNotificationSettingContentModel[] PushNotificationContents
		{
			set
			{
				this._pushNotificationContentListView.DataContext = value;
			}
		}

		/// <summary>
		/// Opens the sleep-mode dialog with the current option and waits for it. A non-null result
		/// replaces the option; a null result leaves everything unchanged.
		/// </summary>
		IEnumerator ShowSleepModeDialogIterator()
		{
			var model = new OthersPushNotificationSettingSleepModeDialogModel(this.SleepModeOption);

			var task = model.ShowDialogAsync(this);

			yield return task.AsCoroutine();

			var result = task.Result;
			if (result != null)
			{
				// Uses the setter so the four time texts are refreshed (except on PC, where the
				// setter returns first).
				this.SleepModeOption = result;
				// This name matches the check in the OnPropertyChanged override, which copies the
				// new option into the model.
				this.OnPropertyChanged("SleepModeOption");
			}
		}

		[BindingProperty("SleepModeOption")]
		public SleepModeOption SleepModeOption
		{
			get
			{
				return _sleepModeOption;
			}
			set
			{
				// On PC the option is not stored, so the getter keeps returning the previous value
				// and the texts are not touched.
				if (ScreenSetting.IsPC)
				{
					return;
				}
				_sleepModeOption = value;

				// Times are shown as local time of day. The hour uses plain ToString, while the
				// minute goes through ToZeroPadding(2).
				var startTime = value.StartTime.ToLocalTimeOfDay();
				_timeValueTexts[0].text = startTime.Hour.ToString();
				_timeValueTexts[1].text = startTime.Minute.ToZeroPadding(2);

				var endTime = value.EndTime.ToLocalTimeOfDay();
				_timeValueTexts[2].text = endTime.Hour.ToString();
				_timeValueTexts[3].text = endTime.Minute.ToZeroPadding(2);
			}
		}

		/// <summary>
		/// One toggle per vibration type, in the type's order.
		/// </summary>
		void InitializeVibrationToggle(OthersGameOptionNotificationContentModel data)
		{
			// Enum.GetValues lists values in order of their underlying numbers. The i-th value
			// therefore gets toggle i; for example, the third value uses _vibrationToggles[2].
			var types = (VibrationType[])System.Enum.GetValues(typeof(VibrationType));
			for (var i = 0; i < types.Length; i++)
			{
				this.InitializeVibrationToggle(data, types[i], i);
			}
		}

		/// <summary>
		/// バイブレーションチェックトグルの初期化
		/// </summary>
		void InitializeVibrationToggle(OthersGameOptionNotificationContentModel data, VibrationType t, int index)
		{
			// t and index are captured per call, so each toggle reads and writes only its own
			// vibration type.
			this._vibrationToggles[index].IsOn = data.GetVibration(t);
			this._vibrationToggles[index].IsOnChanged
				.Subscribe(isOn =>
				{
					data.SetVibration(t, isOn);
				})
				.AddTo(this.DataContextDisposables);
			this._vibrationToggles[index].Label = this.GetVibrationToggleLabel(t);
		}

		/// <summary>
		/// Holds the thresholds and rewrites all three input texts, except on PC, where it returns
		/// before storing.
		/// </summary>
		[BindingProperty("ThresholdToSendPushNotificationOption")]
		public ThresholdToSendPushNotificationOption ThresholdToSendPushNotificationOption
		{
			get
			{
				return _thresholdToSendPushNotificationOption;
			}
			set
			{
				if (ScreenSetting.IsPC)
				{
					return;
				}

				this._thresholdToSendPushNotificationOption = value;

				this._scoutingThresholdProperty.InputField.text = this._thresholdToSendPushNotificationOption.StrongholdLevelForScout.ToString();
				this._attackingThresholdProperty.InputField.text = this._thresholdToSendPushNotificationOption.StrongholdLevelForAttack.ToString();
				this._rallyAttackingThresholdProperty.InputField.text = this._thresholdToSendPushNotificationOption.StrongholdLevelForRallyAttack.ToString();
			}
		}

		/// <summary>
		/// Casts DataContext directly, so a context of another type throws here.
		/// </summary>
		public OthersGameOptionNotificationContentModel ViewModel => (OthersGameOptionNotificationContentModel)this.DataContext;

		protected override void SetData(object source)
		{
			// The `this == null` check uses Unity's object comparison, which is true once this
			// component has been destroyed; a null source is ignored.
			if (source == null || this == null) return;

			var data = source as OthersGameOptionNotificationContentModel;
			if (data == null)
			{
				// Throws before base.SetData runs, so the base never receives a source of the
				// wrong type.
				throw new InvalidCastException(source.GetType() + " can't cast " + typeof(OthersGameOptionNotificationContentModel).FullName);
			}

            base.SetData(source);

			this.SetData(data);
        }

        /// <summary>
        /// The properties must be assigned before OnDataInitialized, which reads data to set up the
        /// toggles and inputs.
        /// </summary>
        private void SetData(OthersGameOptionNotificationContentModel data)
        {
            this.PushNotificationContents = data.PushNotificationContents;
            this.SleepModeOption = data.SleepModeOption;
            this.ThresholdToSendPushNotificationOption = data.ThresholdToSendPushNotificationOption;

            OnDataInitialized(data);
        }

        private SleepModeOption _sleepModeOption;

		private ThresholdToSendPushNotificationOption _thresholdToSendPushNotificationOption;

		/// <summary>
		/// Only SleepModeOption flows from view to model here; toggles and inputs write to the
		/// model through their own subscriptions.
		/// </summary>
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var viewModel = this.DataContext as OthersGameOptionNotificationContentModel;
			if (viewModel == null) return;

			if (e.PropertyName == "SleepModeOption")
			{
				viewModel.SleepModeOption = this.SleepModeOption;
			}
		}

        /// <summary>
        /// Copies each named model property into the matching view property. These setters raise no
        /// change themselves, so the update does not echo back to the model.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			base.SourcePropertyChanged(sender, e);

			var viewModel = this.DataContext as OthersGameOptionNotificationContentModel;
			if (viewModel == null) return;

            if (e.PropertyName == "PushNotificationContents")
            {
                this.PushNotificationContents = viewModel.PushNotificationContents;
            }

            if (e.PropertyName == "SleepModeOption")
			{
                this.SleepModeOption = viewModel.SleepModeOption;
			}

			if (e.PropertyName == "ThresholdToSendPushNotificationOption")
			{
				this.ThresholdToSendPushNotificationOption = viewModel.ThresholdToSendPushNotificationOption;
			}
        }
	}
}
