/*
 * Alliance gift master record whose five fields are registered by index and read or written
 * through IRecordAccessor. After a MasterRepository is injected it can build its reward plan and
 * look up its lottery reward display master. Its IIdentifiable id is the same Id, which also
 * serves as its Order.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class AllianceGiftMaster
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IIdentifiable
	{
		protected MasterRepository _masters;

		/// <summary>
		/// Builds a plan from the constant 1 and this gift's Id, then attaches the injected master
		/// repository, so call it only after SetRepository.
		/// </summary>
		public RewardPlanAllianceGift ToRewardPlan()
		{
			var plan = new RewardPlanAllianceGift(1, Id);
			plan = plan.With(_masters);
			return plan;
		}

		public int Order => Id;

		public int Id { get; set; }
		public string Name { get; set; }
		public int ImageId { get; set; }
		public int LotteryRewardDisplayMasterId { get; set; }
		public ParameterIndexedValue Point { get; set; }

public AllianceGiftMaster()
		{
		}
		/// <summary>
		/// Point is deep-cloned when given; a null point leaves Point null.
		/// </summary>
		public AllianceGiftMaster(int id, string name, int imageId, int lotteryRewardDisplayMasterId, ParameterIndexedValue point)
		{
			Id = id;
			Name = name;
			ImageId = imageId;
			LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
			if (point != null)
				Point = point.DeepClone();
		}
		public AllianceGiftMaster(AllianceGiftMaster x) : this(x.Id, x.Name, x.ImageId, x.LotteryRewardDisplayMasterId, x.Point)
		{
		}

		static AllianceGiftMaster()
		{
			// Indexes registered here must match the Get and Set cases.
			TypeRepository.Register(typeof(AllianceGiftMaster), new ComplexTypeInfo(typeof(AllianceGiftMaster), new []{new RecordFieldInfo(typeof (int), "id", 0), new RecordFieldInfo(typeof (string), "name", 1), new RecordFieldInfo(typeof (int), "image_id", 2), new RecordFieldInfo(typeof (int), "lottery_reward_display_master_id", 3), new RecordFieldInfo(typeof (ParameterIndexedValue), "point", 4)}, 906772005, New));
		}
		private static AllianceGiftMaster New() => new AllianceGiftMaster();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Name;
				case 2: return ImageId;
				case 3: return LotteryRewardDisplayMasterId;
				case 4: return Point;
			}

			// Unknown indexes return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Name = (string)value; break;
				case 2: ImageId = (int)value; break;
				case 3: LotteryRewardDisplayMasterId = (int)value; break;
				case 4: Point = (ParameterIndexedValue)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

		/// <summary>
		/// Throws NullReferenceException before a master repository is injected.
		/// </summary>
		public LotteryRewardDisplayMaster LotteryRewardDisplayMaster => _masters.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
		Identity IIdentifiable.Id => (Identity)Id;
	}
}
