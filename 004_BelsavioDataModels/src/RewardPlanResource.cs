/*
 * Reward of a parameter amount keyed by ParameterCode, which can be built from a
 * ParameterIndexedValue and turned back into one. It implements no repository dependency, since
 * nothing here reads masters. Its order is the code's numeric value.
 */
using System;
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class RewardPlanResource : RewardPlan, GeneratedCommon.Reflection.IRecordAccessor
	{
		public ParameterIndexedValue GetResource()
		{
			return new ParameterIndexedValue(ParameterCode, Quantity);
		}

		/// <summary>
		/// Returns null when the code is a resource, so no inventory count is followed. Otherwise
		/// it follows the points holder for the code and maps an absent entry to 0.
		/// </summary>
		public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory)
		{
			var needToHave = ParameterCode.IsResource;
			if (needToHave) return null;

			return inventory.Points.GetItemHolder(ParameterCode).Select(x => x?.Value ?? 0);
		}

		public override long Order => ParameterCode.Value;

		/// <summary>
		/// Takes the quantity from resource.Value and the code from resource.Index. A null resource
		/// throws NullReferenceException before the constructor body runs.
		/// </summary>
		public RewardPlanResource(ParameterIndexedValue resource) : this(resource.Value, resource.Index)
		{
		}

		public override RewardPlanType Discriminator => RewardPlanType.Resource;

		public ParameterCode ParameterCode { get; set; }

		public RewardPlanResource()
		{
		}

		public RewardPlanResource(long quantity, ParameterCode parameterCode)
		{
			Quantity      = quantity;
			ParameterCode = parameterCode;
		}

		public RewardPlanResource(RewardPlanResource x) : this(x.Quantity, x.ParameterCode)
		{
		}

		static RewardPlanResource()
		{
			var fields = new[]
			{
				new RecordFieldInfo(typeof(long),          "quantity",       0),
				new RecordFieldInfo(typeof(ParameterCode), "parameter_code", 1),
			};
			TypeRepository.Register(typeof(RewardPlanResource), new MergedChildTypeInfo(typeof(RewardPlanResource), fields, 1454283637, New, 2, null));
		}

		private static RewardPlanResource New() => new RewardPlanResource();

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Quantity;
				case 1: return ParameterCode;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Quantity      = (long)value; break;
				case 1: ParameterCode = (ParameterCode)value; break;
			}
		}
	}
}
