/*
 * Describes standby soldiers with a user outline, an NPC user and a soldier array, as an
 * index-addressable record registered with the type repository. None of its fields are numeric, so
 * the Number accessors only return defaults or ignore input. The sync repository goes to the user
 * and the soldier array. The master repository goes to all three fields, skipping any that are
 * null.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    
    public class BattleReportStandbySoldierDetail : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Properties
        public UserOutline User { get; set; }
        public NpcUser NpcUser { get; set; }
        public Soldier[] Soldiers { get; set; }
        #endregion
        
        #region Constructors

        public BattleReportStandbySoldierDetail()
        {
        }

        public BattleReportStandbySoldierDetail(
            UserOutline user,
            NpcUser npcUser,
            Soldier[] soldiers)
        {
            this.User = user;
            this.NpcUser = npcUser;
            this.Soldiers = soldiers;
        }
        #endregion
        
        #region TypeInfo
        static BattleReportStandbySoldierDetail()
        {
            // All three fields are references flagged false, so no index is reached through the
            // Number accessors.
            TypeRepository.Register(
                typeof(BattleReportStandbySoldierDetail),
                new ComplexTypeInfo(
                    typeof(BattleReportStandbySoldierDetail),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(UserOutline), "user", 0, false),
                        new RecordFieldInfo(typeof(NpcUser), "npc_user", 1, false),
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 2, false),
                    },
                    -688247871,
                    () => new BattleReportStandbySoldierDetail(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Indices 0 to 2 map to User, NpcUser and Soldiers. Anything else returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.User;
                case 1:
                    return this.NpcUser;
                case 2:
                    return this.Soldiers;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Every index, valid or not, yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Values must match the registered field type, or InvalidCastException is thrown. Null
        /// clears a field, and an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.User = (UserOutline)value;
                    break;
                case 1:
                    this.NpcUser = (NpcUser)value;
                    break;
                case 2:
                    this.Soldiers = (Soldier[])value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// No numeric field exists, so every call is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                default:
                    return;
            }
        }
        
        
        //参照保持しているRepository
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => this._masters;
        
        /// <summary>
        /// NpcUser is not given the sync repository here, only User and the Soldiers array.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.User != null)
            {
                this.User.SetRepository(repository);
            }
            if (this.Soldiers != null)
            {
                this.Soldiers.SetRepository(repository);
            }
        }
        /// <summary>
        /// Forwards the master repository to each non-null field. The Soldiers array receives it
        /// through one call on the array, not per element in this method.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.User != null)
            {
                this.User.SetRepository(repository);
            }
            if (this.NpcUser != null)
            {
                this.NpcUser.SetRepository(repository);
            }
            if (this.Soldiers != null)
            {
                this.Soldiers.SetRepository(repository);
            }
        }
        #endregion
    }
}
