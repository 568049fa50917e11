/*
 * Represents an entry in a recommended SKU list, pairing a SkuGroup with an icon image id, an
 * optional lottery weight and an optional pickup flag. The static constructor registers these four
 * fields for index-based serialization, and GetNumber and SetNumber cover the three fields flagged
 * numeric. Identity and equality both come from the SkuGroup id. The remaining-time and
 * expiry-wait methods read the server clock from the SyncRepository, so that repository must be
 * injected through IDependent before either method is called on a group with an end date.
 */
using System;
using System.Threading;
using WelneLio;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.DataModels
{
    public class RecommendedSkuItem : IEquatable<RecommendedSkuItem>, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Supplies the server clock for the timing methods and is assigned only by the
        /// SyncRepository injection.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public TimeSpan? GetRemainderTime()
        {
            // A group with no end date has no time limit, and this is reported as null rather than
            // as a duration.
            if (!SkuGroup.EndDate.HasValue)
                return null;

            var now = _inventories.Time.CurrentServerTime;

            // For example, an end date of 12:00 with a server time of 11:30 gives 30 minutes. At
            // 12:05 the difference is negative and is clamped to zero.
            var ret = SkuGroup.EndDate.Value - now;
            return ( ret.Ticks > 0 ) ? ret : TimeSpan.Zero;
        }
        
        public Task AwaitExpiredDateAsync(CancellationToken ct)
        {
            // An eternal group never expires, so the returned task is built from the cancellation
            // token alone.
            if (SkuGroup.IsEternal())
            {
                return ct.ToTaskWithCanceled();
            }
        
            // For a timed group, the wait is handed to the SkuGroup together with the injected
            // repository's clock.
            return SkuGroup.AwaitExpiredDate(_inventories.Time, ct);
        }

        public bool Equals(RecommendedSkuItem other)
        {
            // The null-conditional operator guards against a null other, but SkuGroup must be set
            // on this instance. This compares the same id that IIdentifiable.Id exposes.
            return SkuGroup.Id == other?.SkuGroup.Id;
        }

        public SkuGroup SkuGroup { get; set; }
        public int IconImageId { get; set; }
        public int? LotteryWeight { get; set; }
        public bool? IsForcePickup { get; set; }

        public RecommendedSkuItem()
        {
        }

        public RecommendedSkuItem(SkuGroup skuGroup, int iconImageId, int? lotteryWeight, bool? isForcePickup)
        {
            SkuGroup = skuGroup;
            IconImageId = iconImageId;
            LotteryWeight = lotteryWeight;
            IsForcePickup = isForcePickup;
        }

        static RecommendedSkuItem()
        {
            TypeRepository.Register(typeof(RecommendedSkuItem), new ComplexTypeInfo(
                typeof(RecommendedSkuItem),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SkuGroup), "sku_group", 0, false),
                    new RecordFieldInfo(typeof(int), "icon_image_id", 1, true),
                    new RecordFieldInfo(typeof(int?), "lottery_weight", 2, true),
                    new RecordFieldInfo(typeof(bool?), "is_force_pickup", 3, true),
                },
                -1364589562,
                () => new RecommendedSkuItem(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SkuGroup;
                case 1: return IconImageId;
                case 2: return LotteryWeight;
                case 3: return IsForcePickup;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Index 0 is the SkuGroup object and has no numeric form, so it falls through to the
            // default.
            switch (index)
            {
                case 1: return (Number)IconImageId;
                case 2: return (Number)LotteryWeight;
                case 3: return (Number)IsForcePickup;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: SkuGroup = (SkuGroup)value; break;
                case 1: IconImageId = (int)value; break;
                case 2: LotteryWeight = (int?)value; break;
                case 3: IsForcePickup = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: IconImageId = (int)value; break;
                case 2: LotteryWeight = (int?)value; break;
                case 3: IsForcePickup = (bool?)value; break;
            }
        }
        
        Identity IIdentifiable.Id
        {
            // Requires SkuGroup to be set; the id is the same one that Equals compares.
            get { return SkuGroup.Id.ToIdentity(); }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The repository is stored even when SkuGroup is null, so the timing methods can still
            // read the clock. A SkuGroup assigned after injection does not receive the repository.
            _inventories = repository;
            if (SkuGroup != null) DependentExtensions.SetRepository<SyncRepository>(SkuGroup, repository);
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only SkuGroup is passed the MasterRepository, and only when it is already set at
            // injection time.
            if (SkuGroup != null) DependentExtensions.SetRepository<MasterRepository>(SkuGroup, repository);
        }
    }
}
