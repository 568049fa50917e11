/*
 * Holds the VIP settings record: an id plus six further integer values. Because every field is an
 * int, all seven indexes registered in the static constructor are served by both accessor pairs,
 * Get and Set with boxed objects and GetNumber and SetNumber with Number values. The index order
 * is id at 0, complete_job_instantly_seconds at 1, then the five required-rank fields at 2 to 6,
 * matching the constructor's parameter order.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterVip : SmallMaster, IRecordAccessor, IRecordNumberAccessor
    {
        public override SmallMasterType Discriminator => SmallMasterType.Vip;

        public int CompleteJobInstantlySeconds { get; set; }

        public int RequiredRankForOpenAllAllianceGifts { get; set; }

        public int RequiredRankForSearchRecommendedFieldBoss { get; set; }

        public int RequiredRankForAutoRepeatAttackSummonedFieldBoss { get; set; }

        public int RequiredRankForAutoRepeatAttackUniqueFieldBoss { get; set; }

        public int RequiredRankForSearchRecommendedSameTypeFieldBoss { get; set; }

        /// <summary>
        /// Left empty for the registered factory lambda, which calls this constructor.
        /// </summary>
        public SmallMasterVip()
        {
        }

        /// <summary>
        /// Parameters follow the registration order, so the arguments line up with indexes 0
        /// through 6.
        /// </summary>
        public SmallMasterVip(int id, int completeJobInstantlySeconds, int requiredRankForOpenAllAllianceGifts, int requiredRankForSearchRecommendedFieldBoss, int requiredRankForAutoRepeatAttackSummonedFieldBoss, int requiredRankForAutoRepeatAttackUniqueFieldBoss, int requiredRankForSearchRecommendedSameTypeFieldBoss)
        {
            Id = id;
            CompleteJobInstantlySeconds = completeJobInstantlySeconds;
            RequiredRankForOpenAllAllianceGifts = requiredRankForOpenAllAllianceGifts;
            RequiredRankForSearchRecommendedFieldBoss = requiredRankForSearchRecommendedFieldBoss;
            RequiredRankForAutoRepeatAttackSummonedFieldBoss = requiredRankForAutoRepeatAttackSummonedFieldBoss;
            RequiredRankForAutoRepeatAttackUniqueFieldBoss = requiredRankForAutoRepeatAttackUniqueFieldBoss;
            RequiredRankForSearchRecommendedSameTypeFieldBoss = requiredRankForSearchRecommendedSameTypeFieldBoss;
        }

        static SmallMasterVip()
        {
            // Runs once before the type is first used. Every field is flagged true here, and every
            // index appears in all four switches. A new field needs a new index here and a
            // matching case in each switch.
            TypeRepository.Register(typeof(SmallMasterVip), new MergedChildTypeInfo(typeof(SmallMasterVip), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int), "complete_job_instantly_seconds", 1, true), new RecordFieldInfo(typeof(int), "required_rank_for_open_all_alliance_gifts", 2, true), new RecordFieldInfo(typeof(int), "required_rank_for_search_recommended_field_boss", 3, true), new RecordFieldInfo(typeof(int), "required_rank_for_auto_repeat_attack_summoned_field_boss", 4, true), new RecordFieldInfo(typeof(int), "required_rank_for_auto_repeat_attack_unique_field_boss", 5, true), new RecordFieldInfo(typeof(int), "required_rank_for_search_recommended_same_type_field_boss", 6, true)}, 477280310, () => new SmallMasterVip(), 7));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Values come back boxed as int, so a caller must unbox with (int) and not with a
            // wider type.
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return CompleteJobInstantlySeconds;

                case 2:
                return RequiredRankForOpenAllAllianceGifts;

                case 3:
                return RequiredRankForSearchRecommendedFieldBoss;

                case 4:
                return RequiredRankForAutoRepeatAttackSummonedFieldBoss;

                case 5:
                return RequiredRankForAutoRepeatAttackUniqueFieldBoss;

                case 6:
                return RequiredRankForSearchRecommendedSameTypeFieldBoss;

            }
            // An index outside 0 to 6 gives null rather than throwing.
            return null;
        }

        /// <summary>
        /// Each int becomes a Number through an implicit conversion, which must exist for these
        /// returns to compile.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return CompleteJobInstantlySeconds;

                case 2:
                return RequiredRankForOpenAllAllianceGifts;

                case 3:
                return RequiredRankForSearchRecommendedFieldBoss;

                case 4:
                return RequiredRankForAutoRepeatAttackSummonedFieldBoss;

                case 5:
                return RequiredRankForAutoRepeatAttackUniqueFieldBoss;

                case 6:
                return RequiredRankForSearchRecommendedSameTypeFieldBoss;

            }
            // For example, GetNumber(7) lands here and returns default(Number).
            return default(Number);
        }

        /// <summary>
        /// Each case unboxes, so the value must be a boxed int. Set(2, 5) stores 5 in
        /// RequiredRankForOpenAllAllianceGifts, while Set(2, 5L) or Set(2, null) throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                CompleteJobInstantlySeconds = (int)value;
                break;

                case 2:
                RequiredRankForOpenAllAllianceGifts = (int)value;
                break;

                case 3:
                RequiredRankForSearchRecommendedFieldBoss = (int)value;
                break;

                case 4:
                RequiredRankForAutoRepeatAttackSummonedFieldBoss = (int)value;
                break;

                case 5:
                RequiredRankForAutoRepeatAttackUniqueFieldBoss = (int)value;
                break;

                case 6:
                RequiredRankForSearchRecommendedSameTypeFieldBoss = (int)value;
                break;

            }
        }

        /// <summary>
        /// Uses Number's explicit conversion to int for each field. As in Set, an index outside 0
        /// to 6 is ignored without error.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                CompleteJobInstantlySeconds = (int)value;
                break;

                case 2:
                RequiredRankForOpenAllAllianceGifts = (int)value;
                break;

                case 3:
                RequiredRankForSearchRecommendedFieldBoss = (int)value;
                break;

                case 4:
                RequiredRankForAutoRepeatAttackSummonedFieldBoss = (int)value;
                break;

                case 5:
                RequiredRankForAutoRepeatAttackUniqueFieldBoss = (int)value;
                break;

                case 6:
                RequiredRankForSearchRecommendedSameTypeFieldBoss = (int)value;
                break;

            }
        }
    }
}
