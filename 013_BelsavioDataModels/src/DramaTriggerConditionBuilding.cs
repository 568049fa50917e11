/*
 * Trigger condition on a building that matches by the building's master ID, an optional grade
 * range and an optional count. It serializes as a merged child of DramaTriggerCondition, with the
 * shared "exists" field at index 0. All five fields are flagged true, so both pairs of accessors
 * cover indices 0 to 4. The BuildingMaster property looks up MasterId through the injected
 * MasterRepository, so SetRepository must run first; until then the repository is null and reading
 * that property throws a NullReferenceException.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
using GeneratedCommon;
using GeneratedCommon.Dependency;
namespace Belsavio.DataModels {
    /// <summary>
    /// The class names IDependent&lt;MasterRepository&gt; again, so its own SetRepository replaces
    /// the base's for calls made through that interface.
    /// </summary>
    public class DramaTriggerConditionBuilding : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public override DramaTriggerConditionType Discriminator { get { return DramaTriggerConditionType.Building; } }
        /// <summary>マスターID</summary>
        public System.Int32 MasterId { get; set; }
        /// <summary>グレード (最低値)</summary>
        public System.Int32? MinGrade { get; set; }
        /// <summary>グレード (最高値)</summary>
        public System.Int32? MaxGrade { get; set; }
        /// <summary>所持数</summary>
        public System.Int32? Value { get; set; }
        public DramaTriggerConditionBuilding() {
        }
        public DramaTriggerConditionBuilding(System.Boolean isPositive, System.Int32 masterId, System.Int32? minGrade, System.Int32? maxGrade, System.Int32? value) : base(isPositive) {
            MasterId = masterId;
            MinGrade = minGrade;
            MaxGrade = maxGrade;
            Value = value;
        }
        static DramaTriggerConditionBuilding() {
            TypeRepository.Register(typeof(DramaTriggerConditionBuilding), new MergedChildTypeInfo(typeof(DramaTriggerConditionBuilding), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.Boolean), "exists", 0, true), new RecordFieldInfo(typeof(System.Int32), "master_id", 1, true), new RecordFieldInfo(typeof(System.Int32?), "min_grade", 2, true), new RecordFieldInfo(typeof(System.Int32?), "max_grade", 3, true), new RecordFieldInfo(typeof(System.Int32?), "value", 4, true) }, -1487035911, () => new DramaTriggerConditionBuilding(), 2));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return IsPositive;
            case 1: return MasterId;
            case 2: return MinGrade;
            case 3: return MaxGrade;
            case 4: return Value;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            case 0: return IsPositive;
            case 1: return (Number)MasterId;
            // The nullable grades and count are cast to Number as int?, and SetNumber casts back
            // to int?. For example, a MinGrade of 3 goes out as Number 3, and SetNumber(2, 3)
            // restores it.
            case 2: return (Number)MinGrade;
            case 3: return (Number)MaxGrade;
            case 4: return (Number)Value;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: IsPositive = (System.Boolean)value; break;
            case 1: MasterId = (System.Int32)value; break;
            case 2: MinGrade = (System.Int32?)value; break;
            case 3: MaxGrade = (System.Int32?)value; break;
            case 4: Value = (System.Int32?)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 0: IsPositive = value; break;
            // MasterId is not nullable, so it is cast back to a plain Int32.
            case 1: MasterId = (System.Int32)value; break;
            case 2: MinGrade = (System.Int32?)value; break;
            case 3: MaxGrade = (System.Int32?)value; break;
            case 4: Value = (System.Int32?)value; break;
            }
        }
#endregion
#region Master
        /// <summary>
        /// Stores the repository in the base's protected _masters, which the inherited
        /// MasterRepository property reads for the BuildingMaster lookup.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }
        /// <summary>マスターへの参照があるか確認が必要です</summary>
        public BuildingMaster BuildingMaster { get { return MasterRepository.GetBuilding(MasterId); } }
#endregion
    }
}
