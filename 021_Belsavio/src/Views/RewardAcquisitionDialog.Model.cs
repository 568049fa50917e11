/*
 * Bindable model that holds a display name and the reward plans of a lottery display master,
 * raising change notifications through SetProperty.
 */
using Belsavio.DataModels;

namespace Belsavio.Views
{
	public class LotteryRewardDialogModel : GeneratedCommon.Data.BindableBase
	{
		public LotteryRewardDialogModel(string name, LotteryRewardDisplayMaster master)
		{
			Name = name;
			// A null master leaves Rewards null.
			Rewards = master?.Rewards;
		}

		/// <summary>
		/// Keeps the backing fields in one struct so that each can be passed by ref to SetProperty.
		/// </summary>
		private struct NotifyRecord
		{
			public string Name;
			public RewardPlan[] Rewards;
		}

		private NotifyRecord _value;

		/// <summary>
		/// A single cached event args instance is reused for every change notification on this
		/// property.
		/// </summary>
		private static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new System.ComponentModel.PropertyChangedEventArgs("Name");
		public string Name
		{
			get { return _value.Name; }
			set { SetProperty(ref _value.Name, value, NameProperty); }
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs RewardsProperty = new System.ComponentModel.PropertyChangedEventArgs("Rewards");
		public RewardPlan[] Rewards
		{
			get { return _value.Rewards; }
			set { SetProperty(ref _value.Rewards, value, RewardsProperty); }
		}
	}
}
