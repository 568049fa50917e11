/*
 * Carries the soldier tallies for one side of a battle report: soldiers sent out, wounded and
 * killed, plus two defense counts that may be absent. TotalDamage sums the losses on demand. A
 * static constructor registers the five fields at indices 0–4 with TypeRepository, and the object
 * and Number accessors map the same indices onto the properties, so the field order in the table
 * and in every switch must agree. The two defense fields are registered as int? and are read and
 * written as nullable throughout.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class BattleReportSoldiersItem : IRecordAccessor, IRecordNumberAccessor
    {
        #region Public Property
        /// <summary>
        /// ダメージ数
        /// </summary>
        public int TotalDamage => WoundedSoldier + KilledSoldier + (WoundedDefenseSoldier ?? 0) + (KilledDefenseSoldier ?? 0);    // 読み取り専用プロパティ

        public int EmbeddedSoldier { get; set; }
        public int WoundedSoldier { get; set; }
        public int KilledSoldier { get; set; }
        /// <summary>
        /// Null means no count was given, which TotalDamage treats as 0.
        /// </summary>
        public int? WoundedDefenseSoldier { get; set; }
        public int? KilledDefenseSoldier { get; set; }
        #endregion

        public BattleReportSoldiersItem()
        {
        }

        public BattleReportSoldiersItem(int embeddedSoldier, int woundedSoldier, int killedSoldier, int? woundedDefenseSoldier, int? killedDefenseSoldier)
        {
            EmbeddedSoldier = embeddedSoldier;
            WoundedSoldier = woundedSoldier;
            KilledSoldier = killedSoldier;
            WoundedDefenseSoldier = woundedDefenseSoldier;
            KilledDefenseSoldier = killedDefenseSoldier;
        }

        static BattleReportSoldiersItem()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "embedded_soldier", 0, true),
                new RecordFieldInfo(typeof(int), "wounded_soldier", 1, true),
                new RecordFieldInfo(typeof(int), "killed_soldier", 2, true),
                new RecordFieldInfo(typeof(int?), "wounded_defense_soldier", 3, true),
                new RecordFieldInfo(typeof(int?), "killed_defense_soldier", 4, true),
            };
            // Registered with a parameterless factory, so a reader can create an empty item and
            // fill it through Set by index.
            TypeRepository.Register(typeof(BattleReportSoldiersItem),
                new ComplexTypeInfo(typeof(BattleReportSoldiersItem), fields, -74945786, () => new BattleReportSoldiersItem(), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Indices 3 and 4 box the nullable values, so an absent defense count comes back as null,
        /// the same result an unknown index gives.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return EmbeddedSoldier;
                case 1: return WoundedSoldier;
                case 2: return KilledSoldier;
                case 3: return WoundedDefenseSoldier;
                case 4: return KilledDefenseSoldier;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)EmbeddedSoldier;
                case 1: return (Number)WoundedSoldier;
                case 2: return (Number)KilledSoldier;
                case 3: return (Number)WoundedDefenseSoldier;
                case 4: return (Number)KilledDefenseSoldier;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Indices 0–2 need a boxed int and throw on null; indices 3 and 4 accept null through the
        /// int? cast. Other indices do nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: EmbeddedSoldier = (int)value; break;
                case 1: WoundedSoldier = (int)value; break;
                case 2: KilledSoldier = (int)value; break;
                case 3: WoundedDefenseSoldier = (int?)value; break;
                case 4: KilledDefenseSoldier = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: EmbeddedSoldier = (int)value; break;
                case 1: WoundedSoldier = (int)value; break;
                case 2: KilledSoldier = (int)value; break;
                case 3: WoundedDefenseSoldier = (int?)value; break;
                case 4: KilledDefenseSoldier = (int?)value; break;
            }
        }
    }
}
