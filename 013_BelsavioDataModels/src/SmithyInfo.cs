/*
 * Abstract base for smithy records that share an acquisition date and an Equipment, with a factory
 * that builds a concrete subclass from a SmithyInfoType value. Registration uses
 * MergedBaseTypeInfo and lists SmithyInfoCraft and SmithyInfoInstanceAbilityRedraw as subtypes.
 * Both a SyncRepository and a MasterRepository can be injected. Each is kept in a protected field
 * and passed on to the Equipment when one is present.
 */
using System;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public abstract class SmithyInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public virtual  SmithyInfoType Discriminator => default(SmithyInfoType);

        public DateTimeOffset? AcquiredDate { get; set; }

        public Equipment Equipment { get; set; }

        public SmithyInfo()
        {
        }

        public SmithyInfo(DateTimeOffset? acquiredDate, Equipment equipment)
        {
            AcquiredDate = acquiredDate;
            Equipment = equipment;
        }

        /// <summary>
        /// Any value other than InstanceAbilityRedraw produces a SmithyInfoCraft, including default
        /// and unknown values.
        /// </summary>
        public static SmithyInfo New(SmithyInfoType disc)
        {
            switch (disc)
            {
                case SmithyInfoType.Craft:
                return new SmithyInfoCraft();

                case SmithyInfoType.InstanceAbilityRedraw:
                return new SmithyInfoInstanceAbilityRedraw();

            }
            return new SmithyInfoCraft();
        }

        static SmithyInfo()
        {
            TypeRepository.Register(typeof(SmithyInfo), new MergedBaseTypeInfo(typeof(SmithyInfo), new RecordFieldInfo[]{new RecordFieldInfo(typeof(DateTimeOffset?), "acquired_date", 0, false), new RecordFieldInfo(typeof(Equipment), "equipment", 1, false)}, -4327894, new Type[]{typeof(SmithyInfoCraft), typeof(SmithyInfoInstanceAbilityRedraw)}));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return AcquiredDate;

                case 1:
                return Equipment;

            }
            return null;
        }

        /// <summary>
        /// Neither base field is numeric, so every index gives default(Number), and SetNumber below
        /// ignores all input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                // A null value leaves AcquiredDate without a value, and a boxed DateTimeOffset
                // unboxes into the nullable.
                AcquiredDate = (DateTimeOffset?)value;
                break;

                case 1:
                Equipment = (Equipment)value;
                break;

            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        // GeneratedCommon.IDependent

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Equipment is forwarded only if it is already assigned, so it must be set before this
            // call to receive the repository. The two SetRepository methods are independent and
            // may run in either order.
            if (Equipment != null) DependentExtensions.SetRepository<SyncRepository>((object)Equipment, repository);
        }

        protected MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Equipment != null) DependentExtensions.SetRepository<MasterRepository>((object)Equipment, repository);
        }
    }
}
