/*
 * Holds a complete field sync result as a serializable record with a single key, sync_result, at
 * index 0. The static constructor registers this layout with TypeRepository, along with a factory
 * that builds an empty instance. A reader can therefore create the object, then fill it by key
 * index through IRecordAccessor.Set. Repositories arrive through the two IDependent SetRepository
 * calls. Each call stores its repository and passes it on to SyncResult if one is present.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Rts;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels {
    public class NotifyWholeRequest : IRecordAccessor, IRecordNumberAccessor, IDependent<Belsavio.DataModels.SyncRepository>, IDependent<Belsavio.DataModels.MasterRepository> {
        protected Belsavio.DataModels.SyncRepository _inventories;
        protected Belsavio.DataModels.MasterRepository _masters;
        public FieldSyncResult SyncResult { get; set; }
        public NotifyWholeRequest() { }
        public NotifyWholeRequest(FieldSyncResult syncResult) {
            this.SyncResult = syncResult;
        }
        static NotifyWholeRequest() {
            // The key index 0 registered here must match the case numbers used in Get and Set
            // below.
            TypeRepository.Register(typeof(NotifyWholeRequest), (RecordTypeInfo)(new ComplexTypeInfo(typeof(NotifyWholeRequest), new RecordFieldInfo[] { 
                new RecordFieldInfo(typeof(FieldSyncResult), "sync_result", keyIndex: 0, isNullable: false)
            }, typeHash: 530182349, (Func<Object>)(() => new NotifyWholeRequest()), (Func<Object, IRecordAccessor>)null)));
        }
        Object IRecordAccessor.Get(Int32 index) {
            var o = this;
            switch (index) {
                case 0: return o.SyncResult;
                // An index that matches no key returns null instead of throwing.
                default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index) {
            switch (index) {
                // No key is numeric, so every index gives a default Number.
                default: return new Number();
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value) {
            var o = this;
            switch (index) {
                // Null is accepted, but a value of any other type throws InvalidCastException.
                case 0: o.SyncResult = (FieldSyncResult)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value) {
            var o = this;
            switch (index) {
            }
        }
        void IDependent<Belsavio.DataModels.SyncRepository>.SetRepository(Belsavio.DataModels.SyncRepository repository) {
            this._inventories = repository;
            // SyncResult gets the repository only if it is already set when this runs; assigning
            // SyncResult later does not pass the stored repository on.
            if (this.SyncResult != null) this.SyncResult.SetRepository(repository);
        }
        private Belsavio.DataModels.MasterRepository MasterRepository { get => this._masters; }
        void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository) {
            this._masters = repository;
            if (this.SyncResult != null) this.SyncResult.SetRepository(repository);
        }
    }
}
