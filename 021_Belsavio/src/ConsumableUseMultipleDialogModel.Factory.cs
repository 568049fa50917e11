/*
 * Factory methods build a ConsumableUseMultipleDialogModel for each consumable kind: shortening,
 * resource, friendship point, experience, energy and VIP point. Each method first checks the
 * consumable's type, and for most kinds its parameter code, throwing ArgumentException on a
 * mismatch. It then builds a getUsableCount closure, evaluates it once for the initial
 * UsableCount, and passes it as the interval update so the model recomputes UsableCount every
 * second once attached. Each method also creates the matching content model. The starting count is
 * 1, except for resource and energy requests that carry a requirement, where it is the number of
 * items needed to cover the shortfall.
 */
using Belsavio.DataModels;
using System;
using System.Threading.Tasks;

namespace Belsavio
{
	partial class ConsumableUseMultipleDialogModel
	{
		/// <summary>
		/// Usable count is the smaller of the quantity held and how many the job can take at the
		/// item's ShorteningSeconds per item.
		/// </summary>
		public static ConsumableUseMultipleDialogModel CreateForShortening(DataModels.Consumable consumable, WelneLio.Inventories.INotifyItemChangedItem<DataModels.Job> job, Func<long, Task<bool>> validator)
		{
			// 短縮のアイテム以外を指定するのは不正
			ValidateConsumableType(consumable, ConsumableType.Shortening);

			// This cast matches the Shortening type checked just above.
			var vm = (DataModels.ConsumableValueMasterShortening)consumable.ConsumableMaster.ValueMaster;
			// The closure rereads the quantity and the job's state on each call, so the per-second
			// refresh sees changes made while the dialog is open.
			Func<long> getUsableCount = () =>
				 Math.Min(consumable.Quantity, job.Item.GetShorteningUsableCount(vm.ShorteningSeconds));

			// This value becomes the model's initial UsableCount.
			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleShorteningContentModel(consumable, job);
			// A starting count of 1 is clamped by the constructor to 0..UsableCount, so it becomes
			// 0 when nothing is usable.
			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				1,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		public static ConsumableUseMultipleDialogModel CreateForResource(DataModels.Consumable consumable, DataModels.ICurrentRepository currentRepository, Func<long, Task<bool>> validator, RequirementResource requirement = null)
		{
			// リソース以外を指定するのは不正
			ValidateConsumableType(consumable, DataModels.ConsumableType.Acquisition);

			var valueMaster = (DataModels.ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
			Func<long> getUsableCount = () =>
				Math.Min(consumable.Quantity, currentRepository.GetUsableCount(consumable.ConsumableMaster.Code.ParameterCode.ResourceType, valueMaster.Quantity));

			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleResourceContentModel(consumable, currentRepository);
			var count = 1;
			// Without a requirement the count stays at 1.
			if (requirement != null)
			{
				content.RequiredQuantity = requirement.Value;
				// The shortfall is the requirement minus the content's Quantity, after
				// RequiredQuantity has been set on the content.
				var lack = requirement.Value - content.Quantity;
				// Ceiling division gives the items needed. For example, a lack of 250 with 100 per
				// item gives (250 + 99) / 100 = 3. A lack of zero or less gives 1.
				count = lack <= 0 ? 1 : (int)((lack + valueMaster.Quantity - 1) / valueMaster.Quantity);
			}

			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				count,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		internal static ConsumableUseMultipleDialogModel CreateForFriendshipPoint(DataModels.Consumable consumable, DataModels.Valiant valiant, Func<long, Task<bool>> validator)
		{
			// リソース以外、もしくは親愛度ポイント以外を指定するのは不正
			ValidateConsumableType(consumable, ConsumableType.Acquisition);
			// Both checks must pass: the type must be Acquisition and the parameter code must be
			// FriendshipPoint.
			ValideteParameterCode(consumable, ParameterCode.FriendshipPoint);

			var valueMaster = (DataModels.ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
			Func<long> getUsableCount = () => Math.Min(consumable.Quantity, valiant.GetFriendshipPointUsableQuantity(valueMaster.Quantity));

			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleFriendshipPointContentModel(consumable, valiant);
			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				1,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		internal static ConsumableUseMultipleDialogModel CreateForExp(DataModels.Consumable consumable, DataModels.ValiantHero valiant, Func<long, Task<bool>> validator)
		{
			// リソース以外、もしくは経験値以外を指定するのは不正
			ValidateConsumableType(consumable, ConsumableType.Acquisition);
			ValideteParameterCode(consumable, ParameterCode.Exp);

			var valueMaster = (DataModels.ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
			// The limit comes from how much experience the hero can still take at
			// valueMaster.Quantity per item.
			Func<long> getUsableCount = () => Math.Min(consumable.Quantity, valiant.GetExpUsableQuantity(valueMaster.Quantity));


			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleExpContentModel(consumable, valiant);
			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				1,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		internal static ConsumableUseMultipleDialogModel CreateForEnergy(DataModels.Consumable consumable,
			DataModels.ValiantHero valiant,
			Func<long, Task<bool>> validator,
			int? requirementEnergy = null)
		{
			// リソース以外、もしくはエネルギー以外を指定するのは不正
			ValidateConsumableType(consumable, ConsumableType.Acquisition);
			ValideteParameterCode(consumable, ParameterCode.Energy);

			// Unlike the other kinds, the whole limit comes from GetActualUsableCount; no Math.Min
			// with the held quantity is applied here.
			Func<long> getUsableCount = () => valiant.GetActualUsableCount(consumable);
			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleEnergyContentModel(consumable, valiant, requirementEnergy);
			var valueMaster = (DataModels.ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
			// With no requirement the lack is 0, which leads to a count of 1.
			var lack = requirementEnergy != null ? requirementEnergy.Value - valiant.Energy.Current : 0;
			// アイテム1つあたりで回復するエネルギー値
			var unit = valueMaster.Quantity;

			// 必要なアイテムの数
			var count = 0 < lack ? (long)((lack + unit - 1) / unit) : 1;
			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				count,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		internal static ConsumableUseMultipleDialogModel CreateForVipPoint(DataModels.Consumable consumable,
			Func<long?, ILevelParameter> getVipRankParameter,
			Func<long, Task<bool>> validator)
		{
			// リソース以外、もしくはVIPポイント以外を指定するのは不正
			ValidateConsumableType(consumable, ConsumableType.Acquisition);
			ValideteParameterCode(consumable, ParameterCode.VipPoint);

			// The rank parameter is fetched once with null, and the closure keeps that instance.
			// The content model receives the function itself.
			var vipRankParameter = getVipRankParameter(null);

			var valueMaster = (DataModels.ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
			Func<long> getUsableCount = () => Math.Min(consumable.Quantity, vipRankParameter.GetPointAcquisitionItemUsableQuantity(valueMaster.Quantity));

			var requiredCount = getUsableCount();
			var content = new ConsumableUseMultipleVipPointContentModel(consumable, getVipRankParameter);
			var viewModel = new ConsumableUseMultipleDialogModel(consumable,
				1,
				requiredCount,
				x => x.UsableCount = getUsableCount(),
				validator)
			{
				Content = content
			};

			return viewModel;
		}

		/// <summary>
		/// 受け取った消費アイテムのタイプが指定した消費アイテムタイプであることを検証します。
		/// 受け取った消費アイテムが指定したタイプと異なる場合は、<see cref="ArgumentException"/>がスローされます。
		/// </summary>
		static void ValidateConsumableType(DataModels.Consumable consumable, ConsumableType type)
		{
			// The message names the expected type, and nameof(consumable) marks the consumable
			// argument as the one at fault.
			if (consumable.ConsumableMaster.Code.Type != type)
				throw new ArgumentException("Consumable type must be the \"ConsumableType." + type + "\".", nameof(consumable));
		}

		/// <summary>
		/// 受け取った消費アイテムのパラメータコードが、指定したパラメータコードであることを検証します。
		/// 受け取った消費アイテムが指定したパラメータと異なる場合は、<see cref="ArgumentException"/>がスローされます。
		/// </summary>
		static void ValideteParameterCode(DataModels.Consumable consumable, ParameterCode code)
		{
			// The message includes the expected code's Value.
			if (consumable.ConsumableMaster.Code.ParameterCode != code)
				throw new ArgumentException("ParameterCode of consumable item must be the \"" + code.Value + "\".", nameof(consumable));
		}
	}
}
