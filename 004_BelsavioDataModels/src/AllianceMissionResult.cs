/*
 * Records one alliance mission outcome as its own id plus the id of the mission master it refers
 * to. The master is not stored: the AllianceMissionMaster property looks it up on each read
 * through the repository that SetRepository supplied, so the repository must be attached before
 * that property is used.
 */
namespace Belsavio.DataModels {
    /// <summary>
    /// The registered fields are id at index 0 and master_id at index 1, matching the Order values
    /// and the Get and Set cases.
    /// </summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionResult : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, WelneLio.Inventories.IIdentifiable {
        [GeneratedCommon.DataMemberAttribute(Name="id", Order=0)]
        public int Id { get; set; }
        [GeneratedCommon.DataMemberAttribute(Name="master_id", Order=1)]
        public int MasterId { get; set; }
        /// <summary>
        /// Null until SetRepository runs.
        /// </summary>
        protected MasterRepository _masters;
        public AllianceMissionResult() {
        }
        public AllianceMissionResult(int id, int masterId) {
            this.Id = id;
            this.MasterId = masterId;
        }
        public AllianceMissionResult(Belsavio.DataModels.AllianceMissionResult x) : 
                this(x.Id, x.MasterId) {
        }
        static AllianceMissionResult() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionResult),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AllianceMissionResult),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "id", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "master_id", 1
                                        )
                                }, -1354259336,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionResult New() {
            return new Belsavio.DataModels.AllianceMissionResult();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Id;
            case 1:
                return this.MasterId;
            default:
                return null;
            }
        }
        /// <summary>
        /// Both indexes unbox to int, so a null value throws NullReferenceException and a boxed
        /// long throws InvalidCastException.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Id = ((int)(value));
                break;
            case 1:
                this.MasterId = ((int)(value));
                break;
            }
        }
        void GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository) {
            _masters = repository;
        }
        /// <summary>
        /// Resolves the master on every read using MasterId, so changing MasterId changes what the
        /// next read returns. Reading it before SetRepository throws NullReferenceException because
        /// _masters is still null.
        /// </summary>
        public Belsavio.DataModels.AllianceMissionMaster AllianceMissionMaster {
            get {
                return _masters.GetAllianceMission(MasterId);
            }
        }
        /// <summary>
        /// Explicit interface member that converts Id with a cast to the inventory identity type.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
            get {
                return ((WelneLio.Inventories.Identity)(this.Id));
            }
        }
    }
}
