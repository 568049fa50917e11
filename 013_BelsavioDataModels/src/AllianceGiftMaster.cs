/*
 * Describes one alliance gift definition from master data: id, name, image, lottery display link
 * and point parameter. The static constructor registers the five fields with TypeRepository. Get
 * and Set map indices 0 to 4 onto the properties, while GetNumber and SetNumber cover only the
 * integer fields 0, 2 and 3. ToRewardPlan and LotteryRewardDisplayMaster read the MasterRepository
 * that SetRepository stores. Before that call LotteryRewardDisplayMaster dereferences null and
 * throws NullReferenceException.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Master of an alliance gift.
    /// </summary>
    public class AllianceGiftMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Get a reward plan.
        /// </summary>
        /// <returns>A reward plan.</returns>
        public RewardPlanAllianceGift ToRewardPlan()
        {
            // Passes the literal 1 and this gift's Id, then attaches whatever repository
            // SetRepository last stored, which is null if it was never called.
            return new RewardPlanAllianceGift(1, Id).With(_masters);
        }

        /// <summary>
        /// The sort key is the identifier itself, so ordering by Order equals ordering by Id.
        /// </summary>
        public int Order => Id;

        /// <summary>
        /// Identifier.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Internal name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Image identifier.
        /// </summary>
        public int ImageId { get; set; }
        /// <summary>
        /// Lottery reward display identifier.
        /// </summary>
        public int LotteryRewardDisplayMasterId { get; set; }
        /// <summary>
        /// Point parameter.
        /// </summary>
        public ParameterIndexedValue Point { get; set; }

        public AllianceGiftMaster()
        {
        }

        public AllianceGiftMaster(int id, string name, int imageId, int lotteryRewardDisplayMasterId, ParameterIndexedValue point)
        {
            Id = id;
            Name = name;
            ImageId = imageId;
            LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
            Point = point;
        }

        static AllianceGiftMaster()
        {
            // The flag is true exactly for the int fields 0, 2 and 3, which are the indices
            // GetNumber and SetNumber handle; keep the three lists in step when adding a field.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(int), "image_id", 2, true),
                new RecordFieldInfo(typeof(int), "lottery_reward_display_master_id", 3, true),
                new RecordFieldInfo(typeof(ParameterIndexedValue), "point", 4, false),
            };
            TypeRepository.Register(typeof(AllianceGiftMaster),
                new ComplexTypeInfo(typeof(AllianceGiftMaster), fields, -1835625652, () => new AllianceGiftMaster(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return ImageId;
                case 3: return LotteryRewardDisplayMasterId;
                case 4: return Point;
                default: return null;
            }
        }

        /// <summary>
        /// Name and Point (indices 1 and 4) have no numeric form and fall to default, as do unknown
        /// indices.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 2: return (Number)ImageId;
                case 3: return (Number)LotteryRewardDisplayMasterId;
                default: return default(Number);
            }
        }

        /// <summary>
        /// The int cases unbox, so a null value throws NullReferenceException and a boxed long
        /// throws InvalidCastException.
        /// </summary>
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

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 2: ImageId = (int)value; break;
                case 3: LotteryRewardDisplayMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// The identity is computed from Id each time it is read, so changing Id changes it.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Lottery reward display master.
        /// </summary>
        public LotteryRewardDisplayMaster LotteryRewardDisplayMaster =>
            MasterRepository.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
    }
}
