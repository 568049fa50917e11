/*
 * Holds one side of a battle detail: an offensive flag and an array of assisted users. Both fields
 * are exposed by index to generic serialization code through the registration in the static
 * constructor. The flag at index 0 is the only field handled by the Number accessors. Repository
 * setters store the repository and pass it on through one call on the Users array as a whole,
 * which is skipped when the array is null.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    
    public class BattleReportDetailItem : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Properties
        public bool IsOffensive { get; set; }
        public BattleAssistedUser[] Users { get; set; }
        #endregion
        
        #region Constructors

        public BattleReportDetailItem()
        {
        }

        public BattleReportDetailItem(
            bool isOffensive,
            BattleAssistedUser[] users)
        {
            this.IsOffensive = isOffensive;
            this.Users = users;
        }
        #endregion
        
        #region TypeInfo
        static BattleReportDetailItem()
        {
            // The flag is true only for is_offensive, the one index that GetNumber and SetNumber
            // handle.
            TypeRepository.Register(
                typeof(BattleReportDetailItem),
                new ComplexTypeInfo(
                    typeof(BattleReportDetailItem),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(bool), "is_offensive", 0, true),
                        new RecordFieldInfo(typeof(BattleAssistedUser[]), "users", 1, false),
                    },
                    -772615056,
                    () => new BattleReportDetailItem(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Returns the users array reference itself, so changes made through it affect this record.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.IsOffensive;
                case 1:
                    return this.Users;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Only index 0 converts to Number. The array at index 1 and any unknown index yield
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.IsOffensive;
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Index 1 accepts any BattleAssistedUser[], including null. A null value at index 0 throws
        /// on unboxing to bool.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.IsOffensive = (bool)value;
                    break;
                case 1:
                    this.Users = (BattleAssistedUser[])value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Converts the Number to bool explicitly. Other indices are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.IsOffensive = (bool)value;
                    break;
                default:
                    return;
            }
        }
        
        
        //参照保持しているRepository
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => this._masters;
        
        /// <summary>
        /// The repository is forwarded with a single SetRepository call on the array. When Users is
        /// null, only the field is stored.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Users != null)
            {
                this.Users.SetRepository(repository);
            }
        }
        /// <summary>
        /// Same handling as the sync setter, for the master repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Users != null)
            {
                this.Users.SetRepository(repository);
            }
        }
        #endregion
    }
}
