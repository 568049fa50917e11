/*
 * Top-level drama record holding an integer Id, a title and an array of Drama entries, registered
 * with TypeRepository as a complex type and exposed to the inventory layer as an identifiable
 * item. Serialization reads and writes its fields by index 0 to 2, and only Id is also passed as a
 * Number. An injected MasterRepository is kept here and handed down to the Dramas array, so Dramas
 * must be assigned before SetRepository is called if the dramas are to receive it.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using System.Runtime.CompilerServices;
namespace Belsavio.DataModels {
    public class DramaMaster : IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, IDependent<MasterRepository>  {
        protected MasterRepository _masters;
        /// <summary>ドラマID</summary>
        public System.Int32 Id { get; set; }
        /// <summary>タイトル</summary>
        public System.String Title { get; set; }
        /// <summary>ドラマのリスト</summary>
        public Drama[] Dramas { get; set; }
        public DramaMaster() {
        }
        public DramaMaster(System.Int32 id, System.String title, Drama[] dramas) {
            Id = id;
            Title = title;
            Dramas = dramas;
        }
        static DramaMaster() {
            TypeRepository.Register(typeof(DramaMaster), new ComplexTypeInfo(typeof(DramaMaster), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.Int32), "id", 0, true), new RecordFieldInfo(typeof(System.String), "title", 1, false), new RecordFieldInfo(typeof(Drama[]), "dramas", 2, false) }, 1056304248, () => new DramaMaster()));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return Id;
            case 1: return Title;
            case 2: return Dramas;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            // Id is the only field flagged true in the registration, so it is the only one with a
            // numeric case; SetNumber casts back to Int32.
            case 0: return (Number)Id;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: Id = (System.Int32)value; break;
            case 1: Title = (System.String)value; break;
            case 2: Dramas = (Drama[])value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 0: Id = (System.Int32)value; break;
            }
        }
#endregion
        /// <summary>
        /// The interface Id is built from the Int32 Id through ToIdentity on every read, so
        /// changing Id also changes the identity.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return WelneLio.Inventories.IdentityExtensions.ToIdentity(this.Id); } }
#region Master
        private MasterRepository MasterRepository { get { return _masters; } }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            // A null Dramas array is skipped; an array assigned after this call gets no repository
            // from it.
            if (Dramas != null) Dramas.SetRepository(repository);
        }
#endregion
    }
}
