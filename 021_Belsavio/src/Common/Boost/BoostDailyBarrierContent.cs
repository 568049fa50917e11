/*
 * Shows and edits the player's daily shield barrier reservation: an ON/OFF pair of toggles and
 * start and end times. The model mirrors a DailyBarrierInfo item into IsEnabled, StartTime and
 * EndTime and passes edits through to OptionModel. The view, through StartInternal and OnStart,
 * binds to whichever model is its data context. Toggle changes and the change button each start a
 * coroutine that awaits an OptionModel call or the setting dialog, and failures go to
 * Failure.HandleException. A subclass builds the model from the sync repository's barrier info and
 * clock.
 */
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Boost
{
    [DataContextType(typeof(BoostDailyBarrierContentModel))]
    public class BoostDailyBarrierContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        Text _categoryNameText;

        [SerializeField]
        Image _barrierIconImage;

        [SerializeField]
        Text _barrierLabelText;

        /// <summary>
        /// Index 0 is the ON toggle and index 1 the OFF toggle, matching GetToggleIndex.
        /// </summary>
        [SerializeField]
        List<CommonToggle> _barrierToggles;

        /// <summary>
        /// Four texts in order: start hour, start minute, end hour, end minute; _timeLabelTexts
        /// uses the same order.
        /// </summary>
        [SerializeField]
        List<Text> _timeValueTexts;

        [SerializeField]
        List<Text> _timeLabelTexts;

        [SerializeField]
        CommonButton _setTimeButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(BoostDailyBarrierContentModel); }
        }

        public BoostDailyBarrierContentModel ViewModel
        {
            get { return (BoostDailyBarrierContentModel)DataContext; }
        }

        void OnStart()
        {
            // Every change to a non-null model rebinds the toggles and redraws both times; a null
            // data context leaves the previous text in place.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetStartTime((ViewModel == null) ? null : ViewModel.StartTime);
                SetEndTime((ViewModel == null) ? null : ViewModel.EndTime);
            });

            // IsEnabled changes are deliberately ignored here, so the toggle state is set only
            // when binding, not when the model later changes.
            SourcePropertyChangedEvent
                .Select(value => value.EventArgs.PropertyName)
                .Subscribe(value =>
                {
                    switch (value)
                    {
                        case "IsEnabled":
                            break;

                        case "StartTime":
                            SetStartTime((ViewModel == null) ? null : ViewModel.StartTime);
                            break;

                        case "EndTime":
                            SetEndTime((ViewModel == null) ? null : ViewModel.EndTime);
                            break;
                    }
                });

            // Covers a data context that was already set before the subscriptions above existed.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetStartTime((ViewModel == null) ? null : ViewModel.StartTime);
                SetEndTime((ViewModel == null) ? null : ViewModel.EndTime);
            }
        }

        CommonToggle OnToggle
        {
            get { return _barrierToggles[0]; }
        }

        CommonToggle OffToggle
        {
            get { return _barrierToggles[1]; }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _categoryNameText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.ReservationShieldBarrier;

            // The icon loads asynchronously and is not awaited, so the rest of the setup continues
            // at once.
            _barrierIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), 
                ParameterCode.Barrier, ParameterIcon.IconVariation.Up).FireAndForget();
            _barrierLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.ShieldActivationSetting;
            OnToggle.Label = "ON";
            OffToggle.Label = "OFF";
            _timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
            _timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;
            _setTimeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Change;
        }

        void SetBindingThis(BoostDailyBarrierContentModel value)
        {
            // The toggle matching the current state is switched on before the subscriptions below
            // are added.
            _barrierToggles[GetToggleIndex(value.IsEnabled)].IsOn = true;
            // Only values where isOn is true pass, so each toggle sends a request only when it
            // becomes on. The subscriptions live in DataContextDisposables, tied to this data
            // context.
            DataContextDisposables.Add(OnToggle.IsOnChanged.Where(isOn => isOn).Subscribe(_ =>
            {
                TaskHelper.StartCoroutine(SetDailyBarrierEnabledIterator(value, true), (GameObject)null).FireAndForget();
            }));
            DataContextDisposables.Add(OffToggle.IsOnChanged.Where(isOn => isOn).Subscribe(_ =>
            {
                TaskHelper.StartCoroutine(SetDailyBarrierEnabledIterator(value, false), (GameObject)null).FireAndForget();
            }));

            DataContextDisposables.Add(_setTimeButton.Click.Subscribe(() =>
            {
                TaskHelper.StartCoroutine(ShowSettingDialogIterator(value), (GameObject)null).FireAndForget();
            }));
        }

        /// <summary>
        /// Waits for the server call. On a fault, the toggle for the opposite state is put back on:
        /// a failed ON request sets index 1, the OFF toggle. The exception then goes to
        /// Failure.HandleException.
        /// </summary>
        IEnumerator SetDailyBarrierEnabledIterator(BoostDailyBarrierContentModel value, bool isOn)
        {
            var task = value.SetDailyBarrierEnabledAsync(isOn);
            yield return task;
            if (task.IsFaulted)
            {
                // エラーならONのチェックを戻す
                _barrierToggles[GetToggleIndex(!isOn)].IsOn = true;
                Failure.HandleException(task.Exception);
                yield break;
            }
        }

        /// <summary>
        /// The dialog model is built from the barrier info held at click time. The dialog's result
        /// itself is not used here; only a fault is handled.
        /// </summary>
        IEnumerator ShowSettingDialogIterator(BoostDailyBarrierContentModel value)
        {
            var dialogCatalog = BootStrapper.ResolveResourceCatalog<IDialogCatalog>();
            var dialogModel = value.CreateBoostDailyBarrierSettingDialogModel();
            var task = dialogCatalog.BoostDailyBarrierSetting.ShowAndWaitForResultAsync(this, dialogModel);
            yield return task;
            if (task.IsFaulted)
            {
                Failure.HandleException(task.Exception);
                yield break;
            }
        }

        int GetToggleIndex(bool isEnabled)
        {
            // ON:0 OFF:1
            return (isEnabled) ? 0 : 1;
        }

        /// <summary>
        /// Converts the time to local time first. The hour is written with plain ToString and the
        /// minute through ToZeroPadding(2).
        /// </summary>
        void SetStartTime(TimeOfDay value)
        {
            var local = value.ToLocalTimeOfDay();
            _timeValueTexts[0].text = local.Hour.ToString();
            _timeValueTexts[1].text = local.Minute.ToZeroPadding(2);
        }

        void SetEndTime(TimeOfDay value)
        {
            var local = value.ToLocalTimeOfDay();
            _timeValueTexts[2].text = local.Hour.ToString();
            _timeValueTexts[3].text = local.Minute.ToZeroPadding(2);
        }
    }

    /// <summary>
    /// Holds the displayed barrier state, refreshed from the DailyBarrierInfo item, and forwards
    /// enable and start-time changes to OptionModel.
    /// </summary>
    public class BoostDailyBarrierContentModel : DisposeOnDetachingBindableBase, IBoostCategoryContentModel
    {
        static readonly System.ComponentModel.PropertyChangedEventArgs IsEnabledProperty = new System.ComponentModel.PropertyChangedEventArgs("IsEnabled");
        static readonly System.ComponentModel.PropertyChangedEventArgs StartTimeProperty = new System.ComponentModel.PropertyChangedEventArgs("StartTime");
        static readonly System.ComponentModel.PropertyChangedEventArgs EndTimeProperty = new System.ComponentModel.PropertyChangedEventArgs("EndTime");
        
        struct NotifyRecord
        {
            public System.Boolean IsEnabled;
            public Belsavio.DataModels.TimeOfDay StartTime;
            public Belsavio.DataModels.TimeOfDay EndTime;
        }

        NotifyRecord _value;

        public System.Boolean IsEnabled
        {
            get { return _value.IsEnabled; }
            set { SetProperty(ref _value.IsEnabled, value, IsEnabledProperty); }
        }

        public Belsavio.DataModels.TimeOfDay StartTime
        {
            get { return _value.StartTime; }
            set { SetProperty(ref _value.StartTime, value, StartTimeProperty); }
        }

        public Belsavio.DataModels.TimeOfDay EndTime
        {
            get { return _value.EndTime; }
            set { SetProperty(ref _value.EndTime, value, EndTimeProperty); }
        }

        private readonly OptionModel _optionModel;
        private INotifyItemChangedItem<DailyBarrierInfo> _dailyBarrierInfo;
        private SyncTime _syncTime;

        public BoostDailyBarrierContentModel(
            OptionModel optionModel,
            INotifyItemChangedItem<DailyBarrierInfo> dailyBarrierInfo,
            SyncTime syncTime)
        {
            _optionModel = optionModel;
            _dailyBarrierInfo = dailyBarrierInfo;
            _syncTime = syncTime;
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Each info update recomputes all three properties; the subscription is kept in
            // Disposables.
            Disposables.Add(_dailyBarrierInfo.ItemUpdated().Subscribe(info =>
            {
                UpdateDailyBarrierInfo(info);
            }));

            // Reads the current item at once so the properties are filled before any update
            // arrives.
            UpdateDailyBarrierInfo(_dailyBarrierInfo.Item);
        }

        private void UpdateDailyBarrierInfo(DailyBarrierInfo info)
        {
            // No info yet: the barrier shows as disabled, with both times at 0:00:00.
            if (info == null)
            {
                IsEnabled = false;
                StartTime = new TimeOfDay(0, 0, 0);
                EndTime = new TimeOfDay(0, 0, 0);
                return;
            }

            IsEnabled = info.IsEnabled;
            StartTime = info.StartTime;
            // The end time comes from the info, based on the start time that was just set.
            EndTime = info.GetEndTime(StartTime);
        }

        /// <summary>
        /// IsEnabled is not set here. The property changes only when a later info update arrives
        /// through the subscription above.
        /// </summary>
        public Task SetDailyBarrierEnabledAsync(bool enabled)
        {
            return _optionModel.SetDailyBarrierEnabledAsync(enabled);
        }

        public Task UpdateDailyBarrierStartTimeAsync(TimeOfDay time)
        {
            return _optionModel.UpdateDailyBarrierStartTimeAsync(time);
        }

        public BoostDailyBarrierSettingDialogModel CreateBoostDailyBarrierSettingDialogModel()
        {
            // Passes the item as it is at this moment, which may be null, together with the synced
            // clock.
            return new BoostDailyBarrierSettingDialogModel(_dailyBarrierInfo.Item, _syncTime);
        }
    }

    /// <summary>
    /// The boost dialog's daily barrier row: the player's daily barrier over the synced clock. The category's boost
    /// masters add nothing to it.
    /// </summary>
    public class DailyBarrierCategoryContentModel : BoostDailyBarrierContentModel
    {
        public DailyBarrierCategoryContentModel(OptionModel optionModel, SyncRepository syncRepository, BoostMaster[] masters)
            : base(optionModel, syncRepository.DailyBarrierInfo, syncRepository.Time)
        {
        }
    }
}
