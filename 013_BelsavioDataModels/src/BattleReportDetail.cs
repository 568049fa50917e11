/*
 * Pairs two detail items, one for the own side and one for the opponent, as a record with
 * index-based access. The record is registered in the type repository and built through its
 * parameterless constructor. It has no numeric fields, so the Number accessors only fall through
 * to their defaults. Both repository setters store the repository and forward it to each detail
 * item that is present.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    
    public class BattleReportDetail : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Properties
        public BattleReportDetailItem OwnDetail { get; set; }
        public BattleReportDetailItem OpponentDetail { get; set; }
        #endregion
        
        #region Constructors

        public BattleReportDetail()
        {
        }

        public BattleReportDetail(
            BattleReportDetailItem ownDetail,
            BattleReportDetailItem opponentDetail)
        {
            this.OwnDetail = ownDetail;
            this.OpponentDetail = opponentDetail;
        }
        #endregion
        
        #region TypeInfo
        static BattleReportDetail()
        {
            // Both fields carry false for the trailing flag, matching the empty numeric switches
            // below.
            TypeRepository.Register(
                typeof(BattleReportDetail),
                new ComplexTypeInfo(
                    typeof(BattleReportDetail),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(BattleReportDetailItem), "own_detail", 0, false),
                        new RecordFieldInfo(typeof(BattleReportDetailItem), "opponent_detail", 1, false),
                    },
                    -958522960,
                    () => new BattleReportDetail(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Index 0 is OwnDetail and 1 is OpponentDetail. Any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.OwnDetail;
                case 1:
                    return this.OpponentDetail;
                default:
                    return null;
            }
        }
        /// <summary>
        /// No field is numeric, so every index yields default(Number).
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
        /// A value of another type throws InvalidCastException. Null is accepted and clears the
        /// field, and unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.OwnDetail = (BattleReportDetailItem)value;
                    break;
                case 1:
                    this.OpponentDetail = (BattleReportDetailItem)value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Has no cases, so every call does nothing.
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
        /// Stores the sync repository and forwards it to each non-null detail item. An item
        /// assigned later does not get it unless this runs again.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.OwnDetail != null)
            {
                this.OwnDetail.SetRepository(repository);
            }
            if (this.OpponentDetail != null)
            {
                this.OpponentDetail.SetRepository(repository);
            }
        }
        /// <summary>
        /// Same propagation as the sync setter, applied to the master repository, so both items
        /// receive both repositories.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.OwnDetail != null)
            {
                this.OwnDetail.SetRepository(repository);
            }
            if (this.OpponentDetail != null)
            {
                this.OpponentDetail.SetRepository(repository);
            }
        }
        #endregion
    }
}
