/*
 * Models a stack of one material kind as a master id plus a quantity. The static constructor
 * registers both fields by index with TypeRepository, and the explicit accessor methods read and
 * write them by the same indices: 0 for MasterId and 1 for Quantity. Name, description, image and
 * grade are not stored here. They are looked up through MaterialMaster, which uses the
 * MasterRepository injected by SetRepository, so that call must come before any of those
 * properties are read.
 */
using System.Reactive;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
    public class Material :
        IStackable<Material>,
        IIdentifiable,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<MasterRepository>
    {
        static Material() {
            TypeRepository.Register(
                typeof(Material),
                new ComplexTypeInfo(
                    typeof(Material),
                    new[] {
                        new RecordFieldInfo(
                            typeof(int),
                            "master_id",
                            0,
                            true),
                        new RecordFieldInfo(
                            typeof(long),
                            "quantity",
                            1,
                            true)},
                    -340443912,
                    () => new Material(),
                    null));
        }
        
        
        public Material() {
        }
        
        public Material(int masterId, long quantity) {
            MasterId = masterId;
            Quantity = quantity;
        }
        
        
        /// <summary>
        /// Goes through the explicit IIdentifiable.Id, which is built from MasterId, so all stacks
        /// of the same material share one Id.
        /// </summary>
        public int Id => ((IIdentifiable)this).Id.AsInt();
        public string Name => MaterialMaster.Info.Name;
        public string Description => MaterialMaster.Info.Description;
        public int ImageId => MaterialMaster.Info.ImageId;
        public int DisplayGrade => MaterialMaster.DisplayGrade;
        public long AvailableQuantity => Quantity;

        /// <summary>
        /// The new stack keeps this stack's master and is handed the same repository, so its
        /// display properties work without another injection.
        /// </summary>
        public Material Create(long quantity) => new Material(MasterId, quantity).With(_masters);

        public int MasterId { get; set; }
        public long Quantity { get; set; }

        /// <summary>
        /// Any index other than 0 or 1 yields null here, and the setters below ignore such indices.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.MasterId;
                case 1:
                    return this.Quantity;
            }
            return null;
        }
        
        Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0:
                    return this.MasterId;
                case 1:
                    return this.Quantity;
            }
            return new Serialization.Number();
        }
        
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0:
                    // Unboxing needs a boxed int exactly; a boxed long passed for index 0 would
                    // throw InvalidCastException.
                    this.MasterId = ((int)(value));
                    break;
                case 1:
                    this.Quantity = ((long)(value));
                    break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
            switch (index) {
                case 0:
                    this.MasterId = ((int)(value));
                    break;
                case 1:
                    this.Quantity = ((long)(value));
                    break;
            }
        }

        Identity IIdentifiable.Id => MasterId.ToIdentity();
        
        protected MasterRepository _masters;

        private MasterRepository MasterRepository => _masters;
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }
        
        /// <summary>
        /// Looked up again on every access, and throws NullReferenceException while _masters is
        /// still unset.
        /// </summary>
        public MaterialMaster MaterialMaster => this.MasterRepository.GetMaterial(MasterId);
    }
}
