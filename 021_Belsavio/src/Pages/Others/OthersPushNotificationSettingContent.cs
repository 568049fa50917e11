/*
 * A row of three mode toggles for one push notification category. SetData checks the type, copies
 * Label and EnableMode, and then OnDataInitialized turns on the current mode's toggle and
 * subscribes all three. Turning a toggle on sets the view's EnableMode. The view's own
 * OnPropertyChanged override writes that value into the model. Model notifications come back in
 * through SourcePropertyChanged.
 */
using WelneLio.UI.Controls;
using WelneLio;
using GeneratedCommon.Tasks;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Belsavio.Models;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersPushNotificationSettingContentModel))]
    public class OthersPushNotificationSettingContent : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region Serialize Field

        [SerializeField] Text _labelText = default;
        [SerializeField] List<CommonToggle> _modeToggles = default;

        #endregion

        #region Toggle Properties

        /// <summary>
        /// Toggles are indexed by the enum's numeric value, so the serialized _modeToggles list
        /// must be in PushNotificationEnabledMode order.
        /// </summary>
        CommonToggle AnyTimeToggle => _modeToggles[(int)PushNotificationEnabledMode.AnyTime];
        CommonToggle DayTimeToggle => _modeToggles[(int)PushNotificationEnabledMode.DayTime];
        CommonToggle OffToggle => _modeToggles[(int)PushNotificationEnabledMode.Off];

        #endregion

        #region Override Methods

        /// <summary>
        /// The model's mode selects which toggle starts on, so that value must be a valid index
        /// into _modeToggles. This happens before the subscriptions below are made.
        /// </summary>
        void OnDataInitialized(OthersPushNotificationSettingContentModel data)
        {
            // initialize toggle
            _modeToggles[(int)data.EnableMode].IsOn = true;

            // initialize tab
            InitializeToggle(AnyTimeToggle, PushNotificationEnabledMode.AnyTime);
            InitializeToggle(DayTimeToggle, PushNotificationEnabledMode.DayTime);
            InitializeToggle(OffToggle, PushNotificationEnabledMode.Off);
        }

        void InitializeToggle(CommonToggle toggle, PushNotificationEnabledMode mode)
        {
            // set label
            toggle.Label = mode.Format();

            // add result event for dispose
            DataContextDisposables.Add(
                toggle.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        this.ChangeToggle(mode, isOn);
                    }));
        }

        /// <summary>
        /// Off events are ignored, so only the toggle being turned on decides the mode.
        /// </summary>
        void ChangeToggle(PushNotificationEnabledMode mode, bool isOn)
        {
            if(isOn == false)
                return;

            EnableMode = mode;
        }

        #endregion

        #region Binding Properties

        [BindingProperty(nameof(Label))]
        public string Label
        {
            set
            {
                _labelText.text = value;
            }
        }

        /// <summary>
        /// Backs EnableMode; the equality guard stops a notification when the value is unchanged.
        /// </summary>
        private PushNotificationEnabledMode _enableMode;
        [BindingProperty(nameof(EnableMode))]
        public PushNotificationEnabledMode EnableMode
        {
            get 
            {
                return _enableMode;
            }
            set 
            {
                // Without this guard, a source change carrying the same value would raise another
                // notification and write the model again.
                if (_enableMode == value)
                    return;

                this._enableMode = value;
                OnPropertyChanged(nameof(EnableMode));
            }
        }
        #endregion

        #region Data Context

        Type IDataContextType.DataContextType => typeof(OthersPushNotificationSettingContentModel);

        public OthersPushNotificationSettingContentModel ViewModel { get { return (OthersPushNotificationSettingContentModel)DataContext; } }

        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            var data = source as OthersPushNotificationSettingContentModel;
            if (data == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Others.OthersPushNotificationSettingContentModel");

            base.SetData(source);
            SetData(data);
        }

        void SetData(OthersPushNotificationSettingContentModel data)
        {
            this.Label = data.Label;
            // EnableMode is assigned before the toggles are set up. If the value differs from the
            // old one, the OnPropertyChanged override writes the model's own value back to it,
            // which changes nothing.
            EnableMode = data.EnableMode;
            OnDataInitialized(data);
        }

        /// <summary>
        /// Pushes view-side EnableMode changes into the model. For example, tapping DayTime calls
        /// ChangeToggle, which sets EnableMode to DayTime; this override then sets data.EnableMode
        /// to DayTime, which writes the wrapped setting.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = DataContext as OthersPushNotificationSettingContentModel;
            if (data == null)
                return;

            if (e.PropertyName == nameof(EnableMode))
                data.EnableMode = EnableMode;
        }

        /// <summary>
        /// Model notifications for Label or EnableMode are copied into the view. The equality guard
        /// on EnableMode keeps a same-value echo from being written again.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as OthersPushNotificationSettingContentModel;
            if (data == null)
                return;

            if (e.PropertyName == nameof(Label))
                this.Label = data.Label;
            if (e.PropertyName == nameof(EnableMode))
                EnableMode = data.EnableMode;
        }

        #endregion
    }
}
