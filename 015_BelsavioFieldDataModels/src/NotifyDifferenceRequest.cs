/*
 * Carries one serialized server push of field differences: added and removed immovable details,
 * added and removed movable marches, and a reason. The static constructor registers the record
 * layout with TypeRepository, and the accessors map indices 0 to 4 to the properties; Reason is
 * the only numeric field. GetImmovables and GetMovables turn the arrays into change lists, with
 * removals first and then updates, for the inventories to apply. The SetRepository methods store
 * each repository and pass it on to the added items.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Linq;
using System.Collections.Generic;
using Belsavio.DataModels;
using WelneLio.Inventories;
using System.Collections.ObjectModel;

namespace Belsavio.Field.DataModels
{
    public class NotifyDifferenceRequest : ICachedSerializable, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        byte[] ICachedSerializable.SerializedData { get; set; }

        bool ICachedSerializable.IsCached { get; set; }

        /// <summary>
        /// True when any of the four arrays is non-empty; Reason is ignored.
        /// </summary>
        public bool Any()
        {
            return
                AddedImmovables != null && AddedImmovables.Any() ||
                AddedMovables != null && AddedMovables.Any() ||
                RemovedImmovables != null && RemovedImmovables.Any() ||
                RemovedMovables != null && RemovedMovables.Any();
        }

        /// <summary>
        /// クライアント側のキャッシュとサーバー差分をマージした状態にします
        /// 戻り値は壊される可能性があるので保存しないように
        /// </summary>
        public ReadOnlyCollection<IInventoryItemChangedArg<FieldDetail>> GetImmovables(INotifyItemChangedInventory<FieldDetail> inventory, System.Func<FieldDetail, bool> isLiving)
        {
            // The capacity is the sum of both lengths, with a null array counted as 0.
            var updated = new List<IInventoryItemChangedArg<FieldDetail>>((RemovedImmovables?.Length ?? 0) + (AddedImmovables?.Length ?? 0));

            if (RemovedImmovables != null)
            {
                // An id that is both removed and added is kept only as an update. With removed
                // [5,7] and added [7], 5 becomes a removal and 7 an update.
                var dic = new HashSet<int>();

                // 範囲内じゃないものをお知らせしてくるので
                if (AddedImmovables != null)
                {
                    foreach (var a in AddedImmovables)
                    {
                        dic.Add(a.Id);
                    }
                }

                foreach (var i in RemovedImmovables)
                {
                    var id = (int) i;
                    if (dic.Contains(id))
                    {
                        continue;
                    }

                    // For ObjectChanged, an item found in the inventory is flagged and removed as
                    // an object; otherwise only the id is sent.
                    if (Reason == UpdateReason.ObjectChanged)
                    {
                        var removed = inventory.GetItem(id.ToIdentity());
                        if (removed != null)
                        {
                            removed.IsRemovedOnServer = true;
                            updated.Add(SyncDifference.Remove(removed));
                            continue;
                        }
                    }

                    updated.Add(SyncDifference.Remove<FieldDetail>(id));
                }
            }

            if (AddedImmovables != null)
            {
                foreach (var x in AddedImmovables)
                {
                    // Items that isLiving rejects are dropped and produce no change at all.
                    if (isLiving(x))
                    {
                        // For ObjectChanged, an item already in the inventory is marked updated
                        // and a new one is marked added.
                        if (Reason == UpdateReason.ObjectChanged)
                        {
                            if (inventory.GetItem(((IIdentifiable)x).Id) == null)
                            {
                                x.IsAddedOnServer = true;
                            }
                            else
                            {
                                x.IsUpdatedOnServer = true;
                            }
                        }

                        updated.Add(SyncDifference.Update(x));
                    }
                }
            }

            return updated.AsReadOnly();
        }

        public ReadOnlyCollection<IInventoryItemChangedArg<JobMarch>> GetMovables(IEnumerable<int> excluded, System.Func<JobMarch, bool> isLiving)
        {
            var updated = new List<IInventoryItemChangedArg<JobMarch>>((RemovedMovables?.Length ?? 0) + (AddedMovables?.Length ?? 0));

            // A null list excludes nothing; excluded ids are filtered out of both removals and
            // additions.
            var dic = excluded != null ? new HashSet<int>(excluded) : null;

            if (RemovedMovables != null)
            {
                foreach (var i in RemovedMovables)
                {
                    if (dic == null || !dic.Contains(i))
                    {
                        updated.Add(SyncDifference.Remove<JobMarch>(i));
                    }
                }
            }

            if (AddedMovables != null)
            {
                // isLiving is applied before the exclusion check.
                foreach (var x in AddedMovables.Where(isLiving))
                {
                    if (dic == null || !dic.Contains(x.Id))
                    {
                        updated.Add(SyncDifference.Update(x));
                    }
                }
            }

            return updated.AsReadOnly();
        }

        public FieldDetail[] AddedImmovables { get; set; }

        public JobMarch[] AddedMovables { get; set; }

        public PositionIndex[] RemovedImmovables { get; set; }

        public int[] RemovedMovables { get; set; }

        public UpdateReason Reason { get; set; }

        public NotifyDifferenceRequest()
        {
        }

        public NotifyDifferenceRequest(FieldDetail[] addedImmovables, JobMarch[] addedMovables, PositionIndex[] removedImmovables, int[] removedMovables, UpdateReason reason)
        {
            AddedImmovables = addedImmovables;
            AddedMovables = addedMovables;
            RemovedImmovables = removedImmovables;
            RemovedMovables = removedMovables;
            Reason = reason;
        }

        static NotifyDifferenceRequest()
        {
            // The indices here must match the Get, Set and number accessor cases below, and only
            // reason has its last argument set to true.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(FieldDetail[]), "added_immovables", 0, false),
                new RecordFieldInfo(typeof(JobMarch[]), "added_movables", 1, false),
                new RecordFieldInfo(typeof(PositionIndex[]), "removed_immovables", 2, false),
                new RecordFieldInfo(typeof(int[]), "removed_movables", 3, false),
                new RecordFieldInfo(typeof(UpdateReason), "reason", 4, true),
            };

            // The type is registered with a factory that uses the parameterless constructor.
            TypeRepository.Register(typeof(NotifyDifferenceRequest),
                new ComplexTypeInfo(typeof(NotifyDifferenceRequest), fields, -1658196508, () => new NotifyDifferenceRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AddedImmovables;
                case 1: return AddedMovables;
                case 2: return RemovedImmovables;
                case 3: return RemovedMovables;
                case 4: return Reason;
                // Unknown indices return null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 4)
            {
                return (Number)(int)Reason;
            }
            // Every index except the Reason one gives the default Number.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: AddedImmovables = (FieldDetail[])value; break;
                case 1: AddedMovables = (JobMarch[])value; break;
                case 2: RemovedImmovables = (PositionIndex[])value; break;
                case 3: RemovedMovables = (int[])value; break;
                // Unknown indices are ignored.
                case 4: Reason = (UpdateReason)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 4)
            {
                Reason = (UpdateReason)(int)value;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The repository is forwarded to the added arrays when they are present.
            AddedImmovables?.SetRepository(repository);
            AddedMovables?.SetRepository(repository);
        }

        private MasterRepository MasterRepository  => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            AddedImmovables?.SetRepository(repository);
            AddedMovables?.SetRepository(repository);
        }
    }
}
