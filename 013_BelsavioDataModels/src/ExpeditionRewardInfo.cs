/*
 * Pairs an integer id with a RewardPlan as a registered record that can be read and written by
 * index. The id also serves as an inventory Identity through IIdentifiable, and SetRepository
 * passes the repository on to the reward plan.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class ExpeditionRewardInfo : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public int Id { get; set; }

		public RewardPlan Reward { get; set; }

		public ExpeditionRewardInfo()
		{
		}
		public ExpeditionRewardInfo(int id, RewardPlan reward)
		{
			Id = id;
			Reward = reward;
		}

		static ExpeditionRewardInfo()
		{
			TypeRepository.Register(typeof(ExpeditionRewardInfo), new ComplexTypeInfo(typeof(ExpeditionRewardInfo), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(RewardPlan), "reward", 1, false) }, -483019976, () => new ExpeditionRewardInfo()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
				case 1:
					return Reward;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Reward = (RewardPlan)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					Id = value;
					break;
			}
		}

		/// <summary>
		/// Implemented explicitly, so callers see the Identity only through an IIdentifiable
		/// reference, while the public Id property still returns the plain int.
		/// </summary>
		Identity WelneLio.Inventories.IIdentifiable.Id
		{
			get { return Id.ToIdentity(); }
		}

		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

		/// <summary>
		/// A null Reward is skipped. A Reward assigned after this call, through Set or the
		/// property, does not receive the repository.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Reward != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Reward, repository);
		}
	}
}
