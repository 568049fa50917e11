/*
 * Holds one soldier type's line in a battle report: a master id, plus living, wounded and killed
 * counts from which the sent-out total is derived. A static constructor registers the four fields
 * under indices 0–3 with TypeRepository, together with a parameterless factory. The Get/Set and
 * GetNumber/SetNumber accessors switch on those same indices, so the field table and every switch
 * must change together. The soldier master is looked up through a MasterRepository that
 * SetRepository injects, so that call must come before SoldierMaster is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public class BattleReportSoldierDetail : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        #region Public Property
        /// <summary>
        /// 出撃兵数
        /// </summary>
        public int Embeded => Living + Wounded + Killed;               // 読み取り専用プロパティ

        public int MasterId { get; set; }
        public int Living { get; set; }
        public int Wounded { get; set; }
        public int Killed { get; set; }

        /// <summary>
        /// Looks the master up through _masters on every read; the field stays unset until
        /// SetRepository has run.
        /// </summary>
        public SoldierMaster SoldierMaster => MasterRepository.GetSoldier(MasterId);
        #endregion

        /// <summary>
        /// The identity comes from MasterId alone, so two details for the same soldier type share
        /// one Id.
        /// </summary>
        Identity IIdentifiable.Id => MasterId.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        public BattleReportSoldierDetail()
        {
        }

        public BattleReportSoldierDetail(int masterId, int living, int wounded, int killed)
        {
            MasterId = masterId;
            Living = living;
            Wounded = wounded;
            Killed = killed;
        }

        static BattleReportSoldierDetail()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "master_id", 0, true),
                new RecordFieldInfo(typeof(int), "living", 1, true),
                new RecordFieldInfo(typeof(int), "wounded", 2, true),
                new RecordFieldInfo(typeof(int), "killed", 3, true),
            };
            // Runs once, when the type is first touched; the factory builds empty instances that
            // the Set accessors then fill by index.
            TypeRepository.Register(typeof(BattleReportSoldierDetail),
                new ComplexTypeInfo(typeof(BattleReportSoldierDetail), fields, -1009595920, () => new BattleReportSoldierDetail(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return Living;
                case 2: return Wounded;
                case 3: return Killed;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)MasterId;
                case 1: return (Number)Living;
                case 2: return (Number)Wounded;
                case 3: return (Number)Killed;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unboxes directly, so value must be a boxed int; a null or a different boxed type throws.
        /// Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Living = (int)value; break;
                case 2: Wounded = (int)value; break;
                case 3: Killed = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Living = (int)value; break;
                case 2: Wounded = (int)value; break;
                case 3: Killed = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
