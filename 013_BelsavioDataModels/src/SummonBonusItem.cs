/*
 * Holds one bonus entry with three ints: the id of a LotteryRewardDisplayMaster, a probability and
 * a lottery count. Generic record code reads and writes them by indices 0 to 2, either boxed or as
 * Numbers. SetRepository stores a MasterRepository, and the LotteryRewardDisplayMaster property
 * then uses it to turn the stored id into the master record on each read. The property therefore
 * works only after SetRepository has run, which happens through the parent SummonBonus.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'SummonBonusItem'.

namespace Belsavio.DataModels
{
    public class SummonBonusItem:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
    {
        public int LotteryRewardDisplayMasterId { get; set; }        
        public int Probability { get; set; }        
        public int LotteryCount { get; set; }        
        public SummonBonusItem() {}
        public SummonBonusItem(int lotteryRewardDisplayMasterId, int probability, int lotteryCount)
        {
            this.LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
            this.Probability = probability;
            this.LotteryCount = lotteryCount;
        }
        static SummonBonusItem()
        {
            // All three fields are ints flagged true, so each index from 0 to 2 appears in every
            // switch below.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SummonBonusItem), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SummonBonusItem), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "lottery_reward_display_master_id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "probability", 1, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "lottery_count", 2, true) }, -1886166957, () => new Belsavio.DataModels.SummonBonusItem()));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.LotteryRewardDisplayMasterId;
                case 1:
                    return this.Probability;
                case 2:
                    return this.LotteryCount;
            }
            // All fields are ints, so null here only ever means an index outside 0 to 2.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.LotteryRewardDisplayMasterId;
                case 1:
                    return (global::GeneratedCommon.Serialization.Number)this.Probability;
                case 2:
                    return (global::GeneratedCommon.Serialization.Number)this.LotteryCount;
            }
            // Unknown indices give the default Number rather than an error.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.LotteryRewardDisplayMasterId = (int)value;
                    break;
                case 1:
                    this.Probability = (int)value;
                    break;
                case 2:
                    // Each case needs a boxed int; null or any other boxed type makes the unboxing
                    // throw.
                    this.LotteryCount = (int)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.LotteryRewardDisplayMasterId = (int)value;
                    break;
                case 1:
                    this.Probability = (int)value;
                    break;
                case 2:
                    this.LotteryCount = (int)value;
                    break;
            }
        }
        /// <summary>
        /// This stays null until SetRepository is called, and the LotteryRewardDisplayMaster
        /// property below depends on it.
        /// </summary>
        protected Belsavio.DataModels.MasterRepository _masters;
        private Belsavio.DataModels.MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// Unlike the parent SummonBonus, this has no child arrays, so it only stores the
        /// repository.
        /// </summary>
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
        }
        /// <summary>
        /// Nothing is cached: every read asks the repository again with the current id. Changing
        /// index 0 therefore changes which display record comes back. Reading this before
        /// SetRepository leaves no repository to query.
        /// </summary>
        public Belsavio.DataModels.LotteryRewardDisplayMaster LotteryRewardDisplayMaster { get { return this.MasterRepository.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId); } }
    }
}
