/*
 * A gift record holding an id, a message, a reward plan and an expiry. It registers with
 * TypeRepository for field-indexed reading and writing. Remaining time is measured against the
 * server clock of the injected SyncRepository. The injected MasterRepository is passed on to the
 * reward.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Master;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public class SystemGift :
        IRecordAccessor, IIdentifiable,
        IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Needs the SyncRepository injected first. The value turns negative after expiry; for
        /// example, an expiry of 10:00 against a server time of 10:05 gives minus five minutes.
        /// </summary>
        public TimeSpan RemainderTime => ExpiredDate - _inventories.Time.CurrentServerTime;
        public int Id { get; set; }
        public string Message { get; set; }
        public RewardPlan Reward { get; set; }
        public DateTimeOffset ExpiredDate { get; set; }

        public SystemGift()
        { }

        public SystemGift(int id, string message, RewardPlan reward, DateTimeOffset expiredDate)
        {
            Id = id;
            Message = message;
            // The reward is stored as a DeepClone of the passed plan, and a null reward stays
            // null.
            if (reward != null)
                Reward = (RewardPlan)reward.DeepClone();
            ExpiredDate = expiredDate;
        }

        /// <summary>
        /// Copy constructor that goes through the main constructor, so the reward is cloned again.
        /// </summary>
        public SystemGift(SystemGift x) : this(x.Id, x.Message, x.Reward, x.ExpiredDate) { }

        static SystemGift()
        {
            const int TYPE_HASH = -54147257;
            Func<object> createFn = New;
            // Indices 0 to 3 registered here must match the cases in Get and Set.
            TypeRepository.Register(typeof(SystemGift),
                new ComplexTypeInfo(typeof(SystemGift), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "message", 1),
                new RecordFieldInfo(typeof(RewardPlan), "reward", 2),
                new RecordFieldInfo(typeof(DateTimeOffset), "expired_date", 3)
            }, TYPE_HASH, createFn, null));
        }

        private static SystemGift New() => new SystemGift();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Message;
                case 2: return Reward;
                case 3: return ExpiredDate;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Direct unboxing casts, so each value must already be of the exact registered
                // type.
                case 0: Id = (int)value; break;
                case 1: Message = (string)value; break;
                case 2: Reward = (RewardPlan)value; break;
                case 3: ExpiredDate = (DateTimeOffset)value; break;
            }
        }

        /// <summary>
        /// Explicit IIdentifiable id that converts the int Id to Identity.
        /// </summary>
        Identity IIdentifiable.Id { get => (Identity)Id; }

        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only a Reward present at this moment receives the repository; one assigned later
            // does not.
            if (Reward != null)
                Reward.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Only stored here; RemainderTime depends on it.
            _inventories = repository;
        }
    }
}
