/*
 * Runs the pre-crafting checks for a smithy equipment action as a coroutine wrapped in a Task. The
 * recipe's IsCreation flag picks the creation or upgrade check. Any result that fails IsSucceeded
 * is returned at once. Otherwise the user sees a confirmation dialog built by the caller's
 * delegate. The nested iterators report through setter callbacks into a local, and the outer
 * iterator yields them so they finish before that local is read.
 */
using WelneLio;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages.Smithy
{
	public static class CraftEquipmentDialogUserExtensions
	{
		/// <summary>
		/// Resolves with Execution only after both the check and the confirmation pass. It resolves
		/// with User when the player declines.
		/// </summary>
		public static Task<CraftEquipmentValidationResult> ValidateEquipmentCraftingAsync(this ICraftEquipmentDialogUser user, CraftEquipmentActionType type, SmithyEquipmentModel model, Func<SmithyEquipmentModel, CraftEquipmentActionType, SmithyCraftConfirmationDialogModel> getConfirmationDialogModel, CancellationToken ct)
		{
			return TaskHelper.StartCoroutine<CraftEquipmentValidationResult>(callback => ValidateEquipmentCraftingIterator(user, type, model, getConfirmationDialogModel, callback, ct));
		}

		private static IEnumerator ValidateEquipmentCraftingIterator(ICraftEquipmentDialogUser user, CraftEquipmentActionType type, SmithyEquipmentModel model, Func<SmithyEquipmentModel, CraftEquipmentActionType, SmithyCraftConfirmationDialogModel> getConfirmationDialogModel, Action<CraftEquipmentValidationResult> setResult, CancellationToken ct)
		{
			var isCreate = model.Info.Recipe.IsCreation;
			// Stays None if a nested iterator exits without calling its setter, as the creation
			// check's default branch does.
			CraftEquipmentValidationResult result = CraftEquipmentValidationResult.None;
			if (isCreate)
			{
				// 生成のバリデーション
				yield return ValidateEquipmentCreationIterator(user, model, callback => result = callback, ct);
			}
			else
			{
				// 進化のバリデーション
				yield return ValidateEquipmentUpgradeIterator(user, type, model, callback => result = callback, ct);
			}
			if (!result.IsSucceeded())
			{
				setResult.Invoke(result);
				yield break;
			}
			// Await confirmation
			var dialog = user.GetDialogGroup().ShowModalResultDialogAsync<bool>(getConfirmationDialogModel(model, type), ct);
			yield return dialog.AsCoroutine();
			// Cancellation during the dialog throws here instead of reading a result from a
			// dismissed dialog.
			ct.ThrowIfCancellationRequested();
			if (!dialog.Result)
			{
				setResult.Invoke(CraftEquipmentValidationResult.User);
				yield break;
			}
			setResult.Invoke(CraftEquipmentValidationResult.Execution);
		}

		private static IEnumerator ValidateEquipmentUpgradeIterator(ICraftEquipmentDialogUser user, CraftEquipmentActionType type, SmithyEquipmentModel model, Action<CraftEquipmentValidationResult> setResult, CancellationToken ct)
		{
			// Both paths currently report Execution, so upgrades always go on to the confirmation
			// dialog.
			if (model.Info.LacksEnhancerSlot())
			{
				setResult(CraftEquipmentValidationResult.Execution);
				yield break;
			}
			setResult(CraftEquipmentValidationResult.Execution);
		}

		private static IEnumerator ValidateEquipmentCreationIterator(ICraftEquipmentDialogUser user, SmithyEquipmentModel model, Action<CraftEquipmentValidationResult> setResult, CancellationToken ct)
		{
			var info = model.Info;
			// Has capacity?
			if (info.LacksCapacity())
			{
				var dialog = user.GetDialogGroup().ShowEquipmentCapacityLackAsync(info.TotalEquipmentCount, info.EquipmentCapacity, ct);
				yield return dialog.AsCoroutine();
				ct.ThrowIfCancellationRequested();
				// Extend opens the capacity extension flow and then reports None, so crafting
				// stops and does not continue in the same call. Sell reports a transition to the
				// selling screen. Any other choice leaves the result unset, so the caller sees
				// None.
				switch (dialog.Result)
				{
					case Belsavio.ConfirmationEquipmentCapacityDialogMenuResult.Extend:
						yield return user.GetConsumableDialogManager().ShowCapacityExtensionAsync(CapacityExtensionIndex.Equipment);
						setResult(CraftEquipmentValidationResult.None);
						yield break;
					case Belsavio.ConfirmationEquipmentCapacityDialogMenuResult.Sell:
						setResult(CraftEquipmentValidationResult.TransitionOtherEquipmentSelling);
						yield break;
					default:
						yield break;
				}
			}
			setResult(CraftEquipmentValidationResult.Execution);
		}
	}
}
