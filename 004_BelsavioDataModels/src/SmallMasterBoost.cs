/*
 * Bundles an array of BoostMaster records with three daily barrier integers as the Boost variant
 * of SmallMaster. The constructors fill these values, or IRecordAccessor sets them by index.
 * SetRepository then hands the MasterRepository to this record and to its array.
 * DailyBarrierConsumableMaster uses that repository to resolve the stored consumable id into a
 * ConsumableMaster.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Re-declares IRecordAccessor and IDependent, so calls through those interfaces reach the
	/// explicit implementations below instead of the base ones.
	/// </summary>
	public class SmallMasterBoost : SmallMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.Boost;

        public BoostMaster[] BoostMasters { get; set; }

        /// <summary>
        /// The key that DailyBarrierConsumableMaster passes to MasterRepository.GetConsumable.
        /// </summary>
        public int DailyBarrierConsumableMasterId { get; set; }

        /// <summary>
        /// Stored as given. Neither the constructors nor Set apply a range check to this or the
        /// interval below.
        /// </summary>
        public int DailyBarrierShortestDueSeconds { get; set; }

        public int DailyBarrierChangeIntervalSeconds { get; set; }

        public SmallMasterBoost()
        {
        }

        public SmallMasterBoost(int id, IEnumerable<BoostMaster> boostMasters, int dailyBarrierConsumableMasterId, int dailyBarrierShortestDueSeconds, int dailyBarrierChangeIntervalSeconds)
        {
            this.Id = id;
            // A null sequence leaves BoostMasters null. Otherwise each element is cloned into a
            // new array, while the three integers are copied directly.
            if (boostMasters != null) this.BoostMasters = boostMasters.Select(a => a.DeepClone()).ToArray();
            this.DailyBarrierConsumableMasterId = dailyBarrierConsumableMasterId;
            this.DailyBarrierShortestDueSeconds = dailyBarrierShortestDueSeconds;
            this.DailyBarrierChangeIntervalSeconds = dailyBarrierChangeIntervalSeconds;
        }

        /// <summary>
        /// Copy constructor that goes through the main constructor, so the copy receives cloned
        /// BoostMasters and the same three integers.
        /// </summary>
        public SmallMasterBoost(SmallMasterBoost x)
            : this(x.Id
            , x.BoostMasters
            , x.DailyBarrierConsumableMasterId
            , x.DailyBarrierShortestDueSeconds
            , x.DailyBarrierChangeIntervalSeconds
            )
        {
        }

        static SmallMasterBoost()
        {
            // Five fields at indexes 0 to 4, in the same order as the Get and Set cases. Adding a
            // field means updating the registration, Get and Set together.
            TypeRepository.Register(typeof(SmallMasterBoost), new MergedChildTypeInfo(typeof(SmallMasterBoost), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(BoostMaster[]), "boost_masters", 1),
                new RecordFieldInfo(typeof(int), "daily_barrier_consumable_master_id", 2),
                new RecordFieldInfo(typeof(int), "daily_barrier_shortest_due_seconds", 3),
                new RecordFieldInfo(typeof(int), "daily_barrier_change_interval_seconds", 4),
            }, -1328587326, New, (int)SmallMasterType.Boost, null));
        }

        private static SmallMasterBoost New() => new SmallMasterBoost();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return BoostMasters;
                case 2: return DailyBarrierConsumableMasterId;
                case 3: return DailyBarrierShortestDueSeconds;
                case 4: return DailyBarrierChangeIntervalSeconds;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                case 1: BoostMasters = (BoostMaster[])value; break;
                case 2: DailyBarrierConsumableMasterId = (int)value; break;
                case 3: DailyBarrierShortestDueSeconds = (int)value; break;
                case 4: DailyBarrierChangeIntervalSeconds = (int)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
            // Hands the same repository to the array as to this record. A null array is skipped
            // rather than throwing.
            if (BoostMasters != null) BoostMasters.SetRepository(repository);
		}

        /// <summary>
        /// Looked up on every read rather than cached. Before SetRepository has run, _masters is
        /// null and reading this throws a NullReferenceException.
        /// </summary>
        public ConsumableMaster DailyBarrierConsumableMaster => _masters.GetConsumable(DailyBarrierConsumableMasterId);
	}
}
