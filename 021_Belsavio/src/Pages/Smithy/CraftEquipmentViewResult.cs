/*
 * Immutable pairing of a craft action type with the kind of outcome, Craft or SellEquipment, both
 * fixed by the constructor.
 */
using TaskNavigation;
namespace Belsavio.Pages.Smithy
{
	internal class CraftEquipmentViewResult
	{
		public CraftEquipmentViewResult(CraftEquipmentActionType actionType, CraftEquipmentViewResult.ResultType resultType)
		{
			this.ActionType = actionType;
			this.Type = resultType;
		}

		public CraftEquipmentViewResult.ResultType Type { get; private set; }

		public CraftEquipmentActionType ActionType { get; private set; }

		public enum ResultType
		{
			Craft,
			SellEquipment,
		}
	}
}
