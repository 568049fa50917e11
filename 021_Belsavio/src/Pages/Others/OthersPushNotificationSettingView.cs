/*
 * View for the push notification settings page. It shows the setting list and the notification
 * pause window, and lets the user change that window through a modal dialog. SetData accepts only
 * the page model type and copies its Contents and SleepModeOption into the view.
 * SourcePropertyChanged keeps copying them on later model changes. In the other direction, a
 * dialog result is assigned to the view and a SleepModeOption change is raised, which
 * OnPropertyChanged writes back into the model for SaveSettings to read. AwaitReturn completes on
 * the return button click.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersPushNotificationSettingPageModel))]
    public class OthersPushNotificationSettingView : CommonView, IDataContextType, IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private List<Text> _headerTexts;

        [SerializeField]
        private List<Text> _timeValueTexts;

        [SerializeField]
        private List<Text> _timeLabelTexts;

        [SerializeField]
        private CommonButton _setTimeButton;

        [SerializeField]
        private CommonButton _returnButton;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(OthersPushNotificationSettingPageModel); }
        }

        /// <summary>
        /// Fixed label texts are set by index, so _headerTexts needs at least two entries and
        /// _timeLabelTexts at least four, one beside each of the four _timeValueTexts slots.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = "プッシュ通知設定";

            _headerTexts[0].text = "通知の種類";
            _headerTexts[1].text = "通知の一時停止時間";

            _timeLabelTexts[0].text = "時";
            _timeLabelTexts[1].text = "分から";
            _timeLabelTexts[2].text = "時";
            _timeLabelTexts[3].text = "分まで";

            _setTimeButton.Click.Subscribe(_ =>
            {
                // The dialog runs as a coroutine that is not awaited, so the click handler returns
                // at once.
                TaskHelper.StartCoroutine(ShowSleepModeDialogIterator(), null).FireAndForget();
            });

            _setTimeButton.Label = "変更";
        }

        [BindingProperty("Contents")]
        public OthersPushNotificationSettingContentModel[] Contents
        {
            // This is a write-only binding target; the array becomes the list view's items source
            // directly.
            set { _contentListView.ItemsSource = value; }
        }

        private SleepModeOption _sleepModeOption;

        [BindingProperty("SleepModeOption")]
        public SleepModeOption SleepModeOption
        {
            get { return _sleepModeOption; }
            // The setter refreshes the four time fields in local time, as the dialog shows them;
            // hours are shown unpadded and minutes padded to two digits, e.g. 7:05.
            set
            {
                _sleepModeOption = value;

                var startTime = value.StartTime.ToLocalTimeOfDay();
                _timeValueTexts[0].text = startTime.Hour.ToString();
                _timeValueTexts[1].text = startTime.Minute.ToZeroPadding(2);

                var endTime = value.EndTime.ToLocalTimeOfDay();
                _timeValueTexts[2].text = endTime.Hour.ToString();
                _timeValueTexts[3].text = endTime.Minute.ToZeroPadding(2);
            }
        }

        private System.Collections.IEnumerator ShowSleepModeDialogIterator()
        {
            var model = new OthersPushNotificationSettingSleepModeDialogModel(SleepModeOption);
            var t = model.ShowDialogAsync(this);

            yield return t;
            // A null result means cancel and leaves the times unchanged. Otherwise this assigns
            // the property, not the field, so the displayed times update.
            if (t.Result != null)
            {
                SleepModeOption = t.Result;
                // Raising the change routes the new value through OnPropertyChanged into the page
                // model.
                OnPropertyChanged("SleepModeOption");
            }
        }

        internal Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // The cancel sound is set on the button first; the returned task is tied to the first
            // click and to ct.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public OthersPushNotificationSettingPageModel ViewModel
        {
            get
            {
                return (OthersPushNotificationSettingPageModel)DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored, and what is already shown stays as it is.
            if (source == null || this == null)
            {
                return;
            }
            var data = source as OthersPushNotificationSettingPageModel;
            if (data == null)
            {
                // Any other non-null type is rejected with an exception instead of being bound.
                throw new System.InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Others.OthersPushNotificationSettingViewModel");
            }

            base.SetData(source);
            // The private overload copies the model's current values once. Later changes arrive
            // through SourcePropertyChanged.
            SetData(data);
        }

        private void SetData(OthersPushNotificationSettingPageModel data)
        {
            Contents = data.Contents;
            SleepModeOption = data.SleepModeOption;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var systemInfo = DataContext as OthersPushNotificationSettingPageModel;
            if (systemInfo == null)
            {
                return;
            }

            if (e.PropertyName == "SleepModeOption")
            {
                // SleepModeOption is the only value this view writes back to the model.
                systemInfo.SleepModeOption = SleepModeOption;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var systemInfo = DataContext as OthersPushNotificationSettingPageModel;
            if (systemInfo == null)
            {
                return;
            }

            if (e.PropertyName == "Contents")
            {
                // Contents set by a load that completes after binding reach the list view here.
                Contents = systemInfo.Contents;
            }

            if (e.PropertyName == "SleepModeOption")
            {
                SleepModeOption = systemInfo.SleepModeOption;
            }
        }
    }

    public static class OthersPushNotificationSettingSleepModeDialogExtensions
    {
        /// <summary>
        /// Shows the sleep mode dialog on the user's dialog group; completes with the option chosen.
        /// </summary>
        public static Task<SleepModeOption> ShowDialogAsync(this OthersPushNotificationSettingSleepModeDialogModel model, IDialogUser user)
        {
            return user.GetDialogGroup().ShowModalResultDialogAsync<SleepModeOption>(model);
        }
    }
}
