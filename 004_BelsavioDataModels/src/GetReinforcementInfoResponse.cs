/*
 * Carries the reply to a reinforcement-info request: a remaining soldier capacity, plus a
 * ReinforcementInfo object and a FieldDetailEmpire object. The value constructor stores what
 * DeepClone returns for each non-null nested argument. The clone constructor goes through that
 * same constructor, so it gets the same null checks. A static constructor registers the three
 * fields with TypeRepository at indices 0 to 2, and the IRecordAccessor Get and Set switches use
 * the same indices. Once the fields are filled, either SetRepository overload keeps its repository
 * and passes it on to whichever nested objects are present.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="GetReinforcementInfoRequest"/> に対する応答型､派兵時に必要となる戦力計算の情報
    /// </summary>
    public class GetReinforcementInfoResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Filled only by the matching SetRepository overload, so one of these stays null when only
        /// the other overload is called.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 行軍時にユーザーが出撃できる残りの兵士数上限
        /// | 設定可能な最小値 | 0        |
        /// | 設定可能な最大値 | Int32.Max|
        /// </summary>
        public int ReinforcementSoldierCapacity
        {
            get;
            set;
        } = default;

        /// <summary>
        /// <see cref="ReinforcementInfo"/>
        /// </summary>
        public ReinforcementInfo ReinforcementInfo
        {
            get;
            set;
        } = default;

        /// <summary>
        /// <see cref="FieldDetailEmpire"/>
        /// </summary>
        public FieldDetailEmpire FieldDetail
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetReinforcementInfoResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="reinforcementSoldierCapacity"><see cref="ReinforcementSoldierCapacity"/>行軍時にユーザーが出撃できる残りの兵士数上限</param>
        /// <param name="reinforcementInfo"><see cref="ReinforcementInfo"/>派兵時に必要となる戦力計算の情報諸情報</param>
        /// <param name="fieldDetail"><see cref="FieldDetail"/>派兵対象フィールドの情報</param>
        public GetReinforcementInfoResponse(int reinforcementSoldierCapacity, ReinforcementInfo reinforcementInfo, FieldDetailEmpire fieldDetail)
        {
            // The capacity is stored as given; no check against the documented range of 0 to
            // Int32.MaxValue happens here.
            this.ReinforcementSoldierCapacity = reinforcementSoldierCapacity;
            // A null argument leaves the property null; otherwise the property holds what
            // DeepClone returns rather than the caller's reference.
            if (reinforcementInfo is not null) this.ReinforcementInfo = reinforcementInfo.DeepClone();
            if (fieldDetail is not null) this.FieldDetail = fieldDetail.DeepClone();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetReinforcementInfoResponse(GetReinforcementInfoResponse x) : this(x.ReinforcementSoldierCapacity, x.ReinforcementInfo, x.FieldDetail)
        { 
        
        }

        // for serialization 
        static GetReinforcementInfoResponse()
        { 
            // Runs once, before the type is first used; each name and index registered here must
            // match the cases in Get and Set, and New is the creator, building an empty instance
            // with the parameterless constructor.
            TypeRepository.Register(typeof(GetReinforcementInfoResponse), new ComplexTypeInfo(type: typeof(GetReinforcementInfoResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(int), name: "reinforcement_soldier_capacity", index: 0), new RecordFieldInfo(fieldType: typeof(ReinforcementInfo), name: "reinforcement_info", index: 1), new RecordFieldInfo(fieldType: typeof(FieldDetailEmpire), name: "field_detail", index: 2), }, hashCode: 1264153595, creator: New));
        }
    
        // for serialization
        private static GetReinforcementInfoResponse New() => new GetReinforcementInfoResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            // Case 0 boxes the int, so callers receive an object and must unbox it.
            switch(index)
            {
                case 0: return ReinforcementSoldierCapacity;
                case 1: return this.ReinforcementInfo;
                case 2: return this.FieldDetail;
            }
            // Any index outside 0 to 2 yields null instead of throwing.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            // Indices outside 0 to 2 match no case and are ignored.
            switch(index)
            {
                // Unboxing with (int) throws if value is null or is not a boxed int.
                case 0: this.ReinforcementSoldierCapacity = (int)value;
                    break;
                // Reference casts accept null, and the object is stored directly, without the
                // DeepClone that the constructor applies.
                case 1: this.ReinforcementInfo = (ReinforcementInfo)value;
                    break;
                case 2: this.FieldDetail = (FieldDetailEmpire)value;
                    break;
            }
        }
    
        // deserialization helper for client
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Call this after the nested properties are filled: a nested object assigned later
            // does not receive this repository.
            _masters = repository;
            if (this.ReinforcementInfo != null) this.ReinforcementInfo.SetRepository(repository);
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
        }

        // deserialization helper for server
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same forwarding as the master overload, but the sync repository is kept in
            // _inventories.
            _inventories = repository;
            if (this.ReinforcementInfo != null) this.ReinforcementInfo.SetRepository(repository);
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
        }
    }
}
