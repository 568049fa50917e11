using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.Inventories;

namespace Belsavio.Pages.Boost
{
	/// <summary>
	/// The daily barrier's requests to the server, through the option model.
	/// </summary>
	public class BoostDailyBarrierJobRequestExecutor
	{
		readonly OptionModel _optionModel;
		readonly INotifyItemChangedItem<DailyBarrierInfo> _dailyBarrierInfo;

		public BoostDailyBarrierJobRequestExecutor(OptionModel optionModel, INotifyItemChangedItem<DailyBarrierInfo> dailyBarrierInfo)
		{
			_optionModel = optionModel;
			_dailyBarrierInfo = dailyBarrierInfo;
		}

		/// <summary>
		/// Turns the barrier's reservation on or off; gives the info as it was synced back.
		/// </summary>
		public async Task<DailyBarrierInfo> SetDailyBarrierEnabled(bool enabled)
		{
			await _optionModel.SetDailyBarrierEnabledAsync(enabled);
			return _dailyBarrierInfo.Item;
		}

		public Task SetUsageTime(TimeOfDay startTime) => _optionModel.UpdateDailyBarrierStartTimeAsync(startTime);
	}

	/// <summary>
	/// The daily barrier's dialogs, on the user's dialog group.
	/// </summary>
	public class BoostDailyBarrierDialogManager
	{
		public BoostDailyBarrierDialogManager(IDialogUser user)
		{
			DailyBarrierSettingDialog = new BoostDailyBarrierSettingDialogLauncher(user);
		}

		public BoostDailyBarrierSettingDialogLauncher DailyBarrierSettingDialog { get; }
	}

	public class BoostDailyBarrierSettingDialogLauncher
	{
		readonly IDialogUser _user;

		public BoostDailyBarrierSettingDialogLauncher(IDialogUser user)
		{
			_user = user;
		}

		/// <summary>
		/// The start time chosen, or null when the dialog closed without one.
		/// </summary>
		public Task<TimeOfDay> ShowAsync(BoostDailyBarrierSettingDialogModel model) => _user.GetDialogGroup().ShowModalResultDialogAsync<TimeOfDay>(model);
	}

	public static class BoostDailyBarrierDialogUserExtensions
	{
		public static BoostDailyBarrierDialogManager GetDialogManager(this IDialogUser user) => new BoostDailyBarrierDialogManager(user);

		/// <summary>
		/// Tells whether the barrier's reservation is now on or off, as the synced info says; nothing without info.
		/// </summary>
		public static Task BeginDailyBarrierUpdatedNotification(this IDialogUser user, DailyBarrierInfo info)
		{
			if (info == null)
				return Task.CompletedTask;
			return user.GetDialogGroup().ShowConfirmationMessageAsync(info.IsEnabled
				? I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.ShieldReservationConfirmation
				: I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.DeactivatingShieldReservation);
		}
	}
}
