using System.Collections.Generic;
using Belsavio.DataModels;
using GeneratedCommon.Dependency;

namespace Belsavio.Common
{
	/// <summary>
	/// What was acquired: the rewards dialog's items, or a message alone.
	/// </summary>
	public class AcquisitionMessageDialogModel : RewardAcquisitionDialogModel
	{
		public AcquisitionMessageDialogModel(string message)
			: base(new RewardPlan[0])
		{
			Message = message;
		}

		public AcquisitionMessageDialogModel(IEnumerable<RewardPlan> items)
			: base(items)
		{
		}

		public string Message { get; private set; }
	}

	public static class ItemCodeNumberExtensions
	{
		/// <summary>
		/// The equipment's master and grade as an item of the given number.
		/// </summary>
		public static RewardPlan ToItemCodeNumber(this DataModels.Equipment equipment, long number)
		{
			return new RewardPlanEquipment(number, equipment.MasterId, equipment.Grade).With(((IAbilityRepository)equipment).MasterRepository);
		}

		/// <summary>
		/// The item as a list of its own.
		/// </summary>
		public static RewardPlan[] ToItemCodeNumbers(this RewardPlan item)
		{
			return new[] { item };
		}
	}
}
