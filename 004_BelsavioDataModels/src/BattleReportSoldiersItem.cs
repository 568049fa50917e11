/*
 * Carries the soldier counts for one side of a battle report: how many took part, how many were
 * wounded or killed, and optional wounded and killed counts for defense soldiers. The static
 * constructor registers five record fields under indices 0–4, and Get/Set use the same indices.
 * The last two fields are int? and may be absent.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReportSoldiersItem : IRecordAccessor
	{
		/// <summary>
		/// Null defense counts add nothing; e.g. 3 wounded, 2 killed, null defense wounded and 4
		/// defense killed give 9. EmbeddedSoldier is not part of the sum.
		/// </summary>
		public int TotalDamage => WoundedSoldier + KilledSoldier + (WoundedDefenseSoldier ?? 0) + (KilledDefenseSoldier ?? 0);

		public int EmbeddedSoldier { get; set; }
		public int WoundedSoldier { get; set; }
		public int KilledSoldier { get; set; }
		public int? WoundedDefenseSoldier { get; set; }
		public int? KilledDefenseSoldier { get; set; }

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

		public BattleReportSoldiersItem(BattleReportSoldiersItem x) : this(x.EmbeddedSoldier, x.WoundedSoldier, x.KilledSoldier, x.WoundedDefenseSoldier, x.KilledDefenseSoldier)
		{
		}

		static BattleReportSoldiersItem()
		{
			TypeRepository.Register(typeof(BattleReportSoldiersItem), new ComplexTypeInfo(typeof(BattleReportSoldiersItem), new[]
			{
				new RecordFieldInfo(typeof(int), "embedded_soldier", 0),
				new RecordFieldInfo(typeof(int), "wounded_soldier", 1),
				new RecordFieldInfo(typeof(int), "killed_soldier", 2),
				new RecordFieldInfo(typeof(int?), "wounded_defense_soldier", 3),
				new RecordFieldInfo(typeof(int?), "killed_defense_soldier", 4),
			}, 68378311, New, (Func<object, IRecordAccessor>)null));
		}

		private static BattleReportSoldiersItem New() => new BattleReportSoldiersItem();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return EmbeddedSoldier;
				case 1: return WoundedSoldier;
				case 2: return KilledSoldier;
				case 3: return WoundedDefenseSoldier;
				case 4: return KilledDefenseSoldier;
				// An index outside 0–4 yields null, which is also what a missing defense count
				// returns.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Indices 0–2 unbox to int, so a null value throws there; only indices 3 and 4
				// accept null.
				case 0: EmbeddedSoldier = (int)value; break;
				case 1: WoundedSoldier = (int)value; break;
				case 2: KilledSoldier = (int)value; break;
				// The int? cast accepts null as well as a boxed int, so a missing value clears the
				// count.
				case 3: WoundedDefenseSoldier = (int?)value; break;
				case 4: KilledDefenseSoldier = (int?)value; break;
			}
		}
	}
}
