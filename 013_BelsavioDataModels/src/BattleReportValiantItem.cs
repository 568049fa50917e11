/*
 * Records one valiant's outcome in a battle report: its outline, life info and an integer
 * experience value. These are exposed by index to the generic record code through the static
 * registration. Exp at index 2 is the only field that passes through the Number accessors. Both
 * repository setters store the repository and forward it only to the Valiant outline, so LifeInfo
 * never receives either repository from this record.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    
    public class BattleReportValiantItem : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Properties
        public ValiantOutline Valiant { get; set; }
        public BattleLifeInfo LifeInfo { get; set; }
        public Int32 Exp { get; set; }
        #endregion
        
        #region Constructors

        public BattleReportValiantItem()
        {
        }

        public BattleReportValiantItem(
            ValiantOutline valiant,
            BattleLifeInfo lifeInfo,
            Int32 exp)
        {
            this.Valiant = valiant;
            this.LifeInfo = lifeInfo;
            this.Exp = exp;
        }
        #endregion
        
        #region TypeInfo
        static BattleReportValiantItem()
        {
            // Only exp is flagged true, matching the single numeric case at index 2.
            TypeRepository.Register(
                typeof(BattleReportValiantItem),
                new ComplexTypeInfo(
                    typeof(BattleReportValiantItem),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(ValiantOutline), "valiant", 0, false),
                        new RecordFieldInfo(typeof(BattleLifeInfo), "life_info", 1, false),
                        new RecordFieldInfo(typeof(Int32), "exp", 2, true),
                    },
                    2124219593,
                    () => new BattleReportValiantItem(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Exp is returned boxed as Int32. An index past 2 gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Valiant;
                case 1:
                    return this.LifeInfo;
                case 2:
                    return this.Exp;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Indices 0 and 1 are references and fall to default(Number), along with out-of-range
        /// values.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2:
                    return this.Exp;
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Unboxing at index 2 requires a boxed Int32, so a boxed Int64 or a null throws. Unknown
        /// indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Valiant = (ValiantOutline)value;
                    break;
                case 1:
                    this.LifeInfo = (BattleLifeInfo)value;
                    break;
                case 2:
                    this.Exp = (Int32)value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Explicit conversion from Number to Int32 for the experience value. Other indices are
        /// ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 2:
                    this.Exp = (Int32)value;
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
        /// Stores the sync repository and passes it to Valiant only when Valiant is set.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Valiant != null)
            {
                this.Valiant.SetRepository(repository);
            }
        }
        /// <summary>
        /// Same as the sync setter, for the master repository. A Valiant assigned later is not
        /// updated.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Valiant != null)
            {
                this.Valiant.SetRepository(repository);
            }
        }
        #endregion
    }
}
