/*
 * Defines a battle-report record whose seven fields are registered by index with the shared type
 * repository. Generic code can then create an instance through the registered factory and read or
 * write each field by number instead of by property name. Get and Set move boxed values for all
 * seven indices, while GetNumber and SetNumber handle only the flag at index 0 and the count at
 * index 6. The two SetRepository methods store a sync and a master repository and pass them down
 * to the nested child records that are not null, so children must be assigned before these are
 * called.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    
    public class BattleReport : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Properties
        public bool IsOffensive { get; set; }
        public UserOutline UserOutline { get; set; }
        public NpcUser NpcUser { get; set; }
        public GlobalPosition CityPosition { get; set; }
        public BattleReportSoldiersItem BattleReportSoldiersItem { get; set; }
        public BattleReportValiantItem BattleReportValiantItem { get; set; }
        public Int64 LostPower { get; set; }
        #endregion
        
        #region Constructors

        public BattleReport()
        {
        }

        public BattleReport(
            bool isOffensive,
            UserOutline userOutline,
            NpcUser npcUser,
            GlobalPosition cityPosition,
            BattleReportSoldiersItem battleReportSoldiersItem,
            BattleReportValiantItem battleReportValiantItem,
            Int64 lostPower)
        {
            this.IsOffensive = isOffensive;
            this.UserOutline = userOutline;
            this.NpcUser = npcUser;
            this.CityPosition = cityPosition;
            this.BattleReportSoldiersItem = battleReportSoldiersItem;
            this.BattleReportValiantItem = battleReportValiantItem;
            this.LostPower = lostPower;
        }
        #endregion
        
        #region TypeInfo
        static BattleReport()
        {
            // Field indices here must match the switch cases below. The trailing flag is true for
            // exactly indices 0 and 6, the two that GetNumber and SetNumber handle, and false for
            // every nested record field.
            TypeRepository.Register(
                typeof(BattleReport),
                new ComplexTypeInfo(
                    typeof(BattleReport),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(bool), "is_offensive", 0, true),
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, false),
                        new RecordFieldInfo(typeof(NpcUser), "npc_user", 2, false),
                        new RecordFieldInfo(typeof(GlobalPosition), "city_position", 3, false),
                        new RecordFieldInfo(typeof(BattleReportSoldiersItem), "battle_report_soldiers_item", 4, false),
                        new RecordFieldInfo(typeof(BattleReportValiantItem), "battle_report_valiant_item", 5, false),
                        new RecordFieldInfo(typeof(Int64), "lost_power", 6, true),
                    },
                    2125744741,
                    () => new BattleReport(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Returns the field at the given index, boxing value types. An index outside 0 to 6 gives
        /// null rather than throwing, so callers cannot tell it apart from an unset reference
        /// field.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.IsOffensive;
                case 1:
                    return this.UserOutline;
                case 2:
                    return this.NpcUser;
                case 3:
                    return this.CityPosition;
                case 4:
                    return this.BattleReportSoldiersItem;
                case 5:
                    return this.BattleReportValiantItem;
                case 6:
                    return this.LostPower;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Only the two value fields go through Number, converted implicitly. Every other index,
        /// including the reference fields, yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.IsOffensive;
                case 6:
                    return this.LostPower;
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Casts value to the field's type, so a mismatched type throws InvalidCastException and a
        /// null value for index 0 or 6 throws NullReferenceException on unboxing. Unknown indices
        /// are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.IsOffensive = (bool)value;
                    break;
                case 1:
                    this.UserOutline = (UserOutline)value;
                    break;
                case 2:
                    this.NpcUser = (NpcUser)value;
                    break;
                case 3:
                    this.CityPosition = (GlobalPosition)value;
                    break;
                case 4:
                    this.BattleReportSoldiersItem = (BattleReportSoldiersItem)value;
                    break;
                case 5:
                    this.BattleReportValiantItem = (BattleReportValiantItem)value;
                    break;
                case 6:
                    this.LostPower = (Int64)value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Writes the value fields from a Number by explicit conversion. Indices other than 0 and 6
        /// are ignored without error.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.IsOffensive = (bool)value;
                    break;
                case 6:
                    this.LostPower = (Int64)value;
                    break;
                default:
                    return;
            }
        }
        
        
        //参照保持しているRepository
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        /// <summary>
        /// Read-only view of the stored master repository. It stays null until the MasterRepository
        /// setter has run.
        /// </summary>
        private MasterRepository MasterRepository => this._masters;
        
        /// <summary>
        /// Only UserOutline and BattleReportValiantItem receive the sync repository. NpcUser,
        /// CityPosition and BattleReportSoldiersItem are not passed it here.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.UserOutline != null)
            {
                this.UserOutline.SetRepository(repository);
            }
            if (this.BattleReportValiantItem != null)
            {
                this.BattleReportValiantItem.SetRepository(repository);
            }
        }
        /// <summary>
        /// Propagates the master repository to UserOutline, NpcUser and BattleReportValiantItem,
        /// skipping null ones. A child assigned after this call has no repository until this is
        /// called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.UserOutline != null)
            {
                this.UserOutline.SetRepository(repository);
            }
            if (this.NpcUser != null)
            {
                this.NpcUser.SetRepository(repository);
            }
            if (this.BattleReportValiantItem != null)
            {
                this.BattleReportValiantItem.SetRepository(repository);
            }
        }
        #endregion
    }
}
