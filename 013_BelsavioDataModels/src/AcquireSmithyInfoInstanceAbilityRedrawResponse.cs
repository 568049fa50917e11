/*
 * Holds the result of a smithy ability redraw as four sync differences: resources, equipment,
 * badges and a general Sync bundle. The static constructor registers each field's type, wire name
 * and index with TypeRepository, so code using that registry can build an empty instance and fill
 * it through IRecordAccessor.Set. The indices in Get and Set must match that table. The two
 * SetRepository methods reach only fields that are already non-null, so fields should be filled
 * before they are called. Items then lists the non-null differences, with Sync's own items
 * appended.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using Reflection = GeneratedCommon.Reflection;
using Repository = GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 鍛冶屋アビリティ再抽選レスポンス
    /// </summary>
    public class AcquireSmithyInfoInstanceAbilityRedrawResponse : Reflection.IRecordAccessor, Reflection.IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Sync repository handed in through IDependent&lt;SyncRepository&gt;. It stays null until
        /// that call.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Master repository handed in through IDependent&lt;MasterRepository&gt;. It is read back
        /// through the private MasterRepository property.
        /// </summary>
        protected MasterRepository _masters;

        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<Equipment> Equipments { get; set; }
        public SyncDifference<Badge> Badges { get; set; }
        /// <summary>
        /// General difference bundle. Items does not yield it under one name; it expands it into
        /// the bundle's own items.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        /// <summary>
        /// 鍛冶屋アビリティ再抽選レスポンス
        /// </summary>
        public AcquireSmithyInfoInstanceAbilityRedrawResponse()
        {
        }

        /// <summary>
        /// 鍛冶屋アビリティ再抽選レスポンス
        /// </summary>
        public AcquireSmithyInfoInstanceAbilityRedrawResponse(SyncDifference<RecoverableValueSet> resources, SyncDifference<Equipment> equipments, SyncDifference<Badge> badges, SyncDifferences sync)
        {
            // Fills indices 0 to 3 in registration order. Any argument may be null, and
            // SetRepository and Items then skip that field.
            this.Resources = resources;
            this.Equipments = equipments;
            this.Badges = badges;
            this.Sync = sync;
        }

        /// <summary>
        /// Registers the type once, from the static constructor. Each RecordFieldInfo pairs a field
        /// type with its wire name and index, and the delegate supplies a blank instance to fill.
        /// </summary>
        static AcquireSmithyInfoInstanceAbilityRedrawResponse()
        {
            Reflection.TypeRepository.Register(typeof(AcquireSmithyInfoInstanceAbilityRedrawResponse), new Reflection.ComplexTypeInfo(typeof(AcquireSmithyInfoInstanceAbilityRedrawResponse), new Reflection.RecordFieldInfo[]
            {
             new Reflection.RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 0, false),
             new Reflection.RecordFieldInfo(typeof(SyncDifference<Equipment>), "equipments", 1, false),
             new Reflection.RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 2, false),
             new Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 3, false)
            }, -2084230170, delegate ()
            {
                // A fresh object on each call, so every field starts null until Set fills it.
                return new AcquireSmithyInfoInstanceAbilityRedrawResponse();
            }, null));
        }

        /// <summary>
        /// Maps a registered index to its property. Any index outside 0 to 3, such as 4 or -1,
        /// yields null rather than throwing.
        /// </summary>
        object Reflection.IRecordAccessor.Get(int index)
        {
            object result;
            switch (index)
            {
                case 0:
                    result = this.Resources;
                    break;
                case 1:
                    result = this.Equipments;
                    break;
                case 2:
                    result = this.Badges;
                    break;
                case 3:
                    result = this.Sync;
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// No field of this record is numeric, so every index reads as the default Number.
        /// </summary>
        Serialization.Number Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Serialization.Number);
        }

        /// <summary>
        /// Writes by index with a direct cast, so a value of the wrong type throws
        /// InvalidCastException. Unknown indices change nothing.
        /// </summary>
        void Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Resources = ((SyncDifference<RecoverableValueSet>)value);
                    break;
                case 1:
                    this.Equipments = ((SyncDifference<Equipment>)value);
                    break;
                case 2:
                    this.Badges = ((SyncDifference<Badge>)value);
                    break;
                case 3:
                { 
                    this.Sync = ((SyncDifferences)value); 
                } break;
                default: break;
            }
        }

        /// <summary>
        /// Numeric writes are discarded, matching GetNumber.
        /// </summary>
        void Reflection.IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
        }

        /// <summary>
        /// Stores the repository, then forwards it only to Resources, Equipments and Sync, each
        /// when non-null. A field assigned after this call does not receive it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Resources != null)
            {
                this.Resources.SetRepository(repository);
            }
            if (this.Equipments != null)
            {
                this.Equipments.SetRepository(repository);
            }
            if (this.Sync != null)
            {
                this.Sync.SetRepository(repository);
            }
        }

        MasterRepository MasterRepository
        {
            get
            {
                return this._masters;
            }
        }

        /// <summary>
        /// Stores the master repository and forwards it to Equipments and Sync when they are set.
        /// As with the sync repository, only fields already present receive it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Equipments != null)
            {
                this.Equipments.SetRepository(repository);
            }
            if (this.Sync != null)
            {
                this.Sync.SetRepository(repository);
            }
        }

        /// <summary>
        /// Yields each non-null typed difference labelled with its property name, in the order
        /// Resources, Equipments, Badges. It then splices in Sync's items. With every field null
        /// the sequence is empty, and the iterator re-runs on each enumeration.
        /// </summary>
        IEnumerable<Repository.SyncDifferenceItem> Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Resources != null)
                {
                    yield return new Repository.SyncDifferenceItem("Resources", this.Resources);
                }
                if (this.Equipments != null)
                {
                    yield return new Repository.SyncDifferenceItem("Equipments", this.Equipments);
                }
                if (this.Badges != null)
                {
                    yield return new Repository.SyncDifferenceItem("Badges", this.Badges);
                }
                if (this.Sync != null)
                {
                    foreach (Repository.SyncDifferenceItem item in this.Sync.GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
                yield break;
            }
        }
    }
}
