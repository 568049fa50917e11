// ReSharper disable once CheckNamespace
namespace Belsavio.DataModels
{
    public class FieldDestinationInfoResourceArea : FieldDestinationInfo, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
    {
        /// <summary>
        /// Name and Grade read through FieldResourceMaster, so each access looks up the master
        /// record by MasterId and needs the MasterRepository to be injected first. Grade exposes
        /// the master's Level.
        /// </summary>
        public string Name => FieldResourceMaster.Name;
        public int Grade => FieldResourceMaster.Level;

        public override FieldDestinationInfoType Discriminator => FieldDestinationInfoType.ResourceArea;

        public int MasterId { get; set; }
        
        /// <summary>
        /// This is not cached: every read calls GetFieldResource with the current MasterId, so a
        /// changed MasterId takes effect on the next read.
        /// </summary>
        public FieldResourceMaster FieldResourceMaster => _masters.GetFieldResource(MasterId);

        public FieldDestinationInfoResourceArea()
        {
        }
        
        public FieldDestinationInfoResourceArea(int masterId)
        {
            MasterId = masterId;
        }
        
        /// <summary>
        /// The copy constructor copies only MasterId. The new instance gets no repositories and
        /// needs its own SetRepository calls before Name, Grade or FieldResourceMaster are read.
        /// </summary>
        public FieldDestinationInfoResourceArea(FieldDestinationInfoResourceArea x) :
            this(x.MasterId)
        {
        }
        
        private static FieldDestinationInfoResourceArea New()
            => new FieldDestinationInfoResourceArea();

        static FieldDestinationInfoResourceArea()
        {
            // Runs once, before the type is first used. It registers a single int record field
            // "master_id" at index 0, which matches case 0 in Get and Set, and uses New as the
            // factory for empty instances.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(FieldDestinationInfoResourceArea), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(FieldDestinationInfoResourceArea), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "master_id", 0) }, 607728127, New, (int?)3, null));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Any index other than 0 gives null. Set ignores unknown indexes, and its case 0 cast
            // throws InvalidCastException unless value is a boxed int.
            switch (index)
            {
                case 0: return MasterId;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
            }
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
