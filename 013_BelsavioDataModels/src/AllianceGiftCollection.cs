/*
 * Holds two arrays of alliance gifts, received and opened, and exposes them to the record
 * serialization layer by index. The static constructor registers both fields and a parameterless
 * factory with TypeRepository. Get and Set use the same indices 0 and 1 to read and write the
 * arrays. Neither field is numeric, so GetNumber returns default and SetNumber ignores writes.
 * Each SetRepository stores its repository and pushes it into both arrays through
 * DependentExtensions, so only arrays assigned before that call receive it.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// Alliance gift collection info.
    /// </summary>
    public class AllianceGiftCollection : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
        /// <summary>
        /// Kept so the repository can be handed on to the gift arrays when the collection is wired
        /// up.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// All received alliance gifts.
        /// </summary>
        public AllianceGift[] Items { get; set; }
        /// <summary>
        /// Opened alliance gifts.
        /// </summary>
        public AllianceGift[] OpenedItems { get; set; }

        public AllianceGiftCollection() {
        }

        public AllianceGiftCollection(AllianceGift[] items, AllianceGift[] openedItems) {
            Items = items;
            OpenedItems = openedItems;
        }

        /// <summary>
        /// The field indices 0 and 1 here must match the cases in Get and Set, or reads and writes
        /// land on the wrong array.
        /// </summary>
        static AllianceGiftCollection() {
            var fields = new[] {
                new RecordFieldInfo(typeof(AllianceGift[]), "items", 0, false),
                new RecordFieldInfo(typeof(AllianceGift[]), "opened_items", 1, false),
            };
            TypeRepository.Register(typeof(AllianceGiftCollection),
                new ComplexTypeInfo(typeof(AllianceGiftCollection), fields, -393810356, () => new AllianceGiftCollection(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Items;
                case 1: return OpenedItems;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        /// <summary>
        /// Indices other than 0 and 1 are ignored, and a value that is neither null nor an
        /// AllianceGift array makes the cast throw InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: Items = (AllianceGift[])value; break;
                case 1: OpenedItems = (AllianceGift[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            // A null array is skipped, so a collection read without items can still accept a
            // repository.
            if (Items != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
            if (OpenedItems != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(OpenedItems, repository);
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Items != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
            if (OpenedItems != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(OpenedItems, repository);
        }
    }
}
