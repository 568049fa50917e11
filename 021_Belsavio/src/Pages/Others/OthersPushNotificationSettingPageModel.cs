/*
 * Holds the push notification settings being edited: one content model per setting, plus the sleep
 * mode option. LoadSettings fills both from OptionModel and keeps the loaded sleep option as a
 * baseline. SaveSettings compares against that baseline. It sends the settings whose content
 * models report a change together with the current sleep option, or completes at once when nothing
 * changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using WelneLio.ComponentModel;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Others
{
    public class OthersPushNotificationSettingPageModel : BindableBase
    {
        private readonly OptionModel _model;

        public OthersPushNotificationSettingPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
            _model = GroupModel.OptionModel;
        }

        private OthersGroupModel GroupModel { get; set; }

        private OthersPushNotificationSettingContentModel[] _contents;

        public OthersPushNotificationSettingContentModel[] Contents
        {
            get { return _contents; }
            private set { SetProperty(ref _contents, value); }
        }

        private SleepModeOption _sleepModeOption;

        public SleepModeOption SleepModeOption
        {
            get { return _sleepModeOption; }
            set { SetProperty(ref _sleepModeOption, value); }
        }

        public Task LoadSettings()
        {
            return _model.GetPushNotificationSetting()
                		.OnSuccess(
		                	x =>
		                	{
			                	Contents = ToContentModels(x.Settings).ToArray();
			                	// The chained assignment gives the bound property and the baseline
			                	// the same loaded value, so nothing counts as changed right after
			                	// a load.
			                	SleepModeOption = _originalSleepModeOption = x.SleepModeOption;
		                	});
        }

        private IEnumerable<OthersPushNotificationSettingContentModel> ToContentModels(PushNotificationSetting[] settings)
        {
            foreach (var setting in settings)
            {
                // Each PushNotificationSetting gets its own content model, in the order returned.
                // SaveSettings later reads back that model's Setting.Type and EnableMode.
                yield return new OthersPushNotificationSettingContentModel(setting);
            }
        }

        /// <summary>
        /// Both Contents and the baseline are set only by a successful load; calling this before
        /// then reports no change.
        /// </summary>
        private bool IsChanged()
        {
            return Contents != null && (Contents.Any(x => x.IsChanged) || SleepModeOption.IsChange(_originalSleepModeOption));
        }

        private SleepModeOption _originalSleepModeOption;

        public Task SaveSettings()
        {
            if (!IsChanged())
            {
                return Task.CompletedTask;
            }
            // This array can be empty when only the sleep option changed. The sleep option is
            // passed in full either way.
            var changedSettings = Contents.Where(x => x.IsChanged)
                                          .Select(x => new PushNotificationSetting(x.Setting.Type, x.EnableMode))
                                          .ToArray();
            return _model.SetPushNotificationSetting(changedSettings, SleepModeOption);
        }
    }
}
