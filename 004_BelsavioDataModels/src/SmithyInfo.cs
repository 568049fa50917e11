/*
 * Defines the abstract base of smithy records: an optional acquisition date and a nested
 * Equipment, exposed as fields 0 and 1. A static factory maps a SmithyInfoType to a concrete
 * subclass, and the static constructor registers the base with its subtypes. Master and sync
 * repositories are injected through IDependent and passed on to the Equipment held at the time of
 * the call.
 */
using System.Collections.Generic;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public abstract class SmithyInfo : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Stays null until the matching SetRepository is called. Nothing in this class reads the
        /// two repository fields.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public virtual SmithyInfoType Discriminator {
            get { return SmithyInfoType.Craft; }
        }
        public DateTimeOffset? AcquiredDate {
            get; set;
        }
        public Equipment Equipment {
            get; set;
        }

        public SmithyInfo() {
        }
        public SmithyInfo(DateTimeOffset? acquiredDate, Equipment equipment) {
            AcquiredDate = acquiredDate;
            if (equipment != null) {
                this.Equipment = equipment.DeepClone();
            }
        }
        public SmithyInfo(SmithyInfo x)
            : this(x.AcquiredDate, x.Equipment) {
        }

        /// <summary>
        /// Only InstanceAbilityRedraw selects SmithyInfoInstanceAbilityRedraw. Every other value,
        /// including Craft, yields SmithyInfoCraft.
        /// </summary>
        public static SmithyInfo New(SmithyInfoType disc) {
            switch (disc) {
                case SmithyInfoType.InstanceAbilityRedraw:
                    return new SmithyInfoInstanceAbilityRedraw();
                default:
                    return new SmithyInfoCraft();
            }
        }

        static SmithyInfo() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(DateTimeOffset?), "acquired_date", 0),
                new RecordFieldInfo(typeof(Equipment), "equipment", 1),
            };
            // The subtype list lets the registry resolve the two concrete classes from this base.
            IEnumerable<Type> subTypes = new Type[] { typeof(SmithyInfoCraft), typeof(SmithyInfoInstanceAbilityRedraw) };
            TypeRepository.Register(typeof(SmithyInfo),
                new MergedBaseTypeInfo(typeof(SmithyInfo), fields, 304999376, subTypes, (Func<Object, IRecordAccessor>)null));
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return AcquiredDate;
                case 1: return this.Equipment;
                default: return null;
            }
        }
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: AcquiredDate = (DateTimeOffset?)value; break;
                case 1: this.Equipment = (Equipment)value; break;
            }
        }

        /// <summary>
        /// Equipment must be assigned before this call to receive the repository. An Equipment set
        /// later is not updated.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (this.Equipment != null) {
                DependentExtensions.SetRepository<MasterRepository>(this.Equipment, repository);
            }
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if (this.Equipment != null) {
                DependentExtensions.SetRepository<SyncRepository>(this.Equipment, repository);
            }
        }
    }
}
