/*
 * Carries three integers (max, previous and current) as a flat record with no nested members, so
 * it needs no repository and the constructor assigns values directly. The static constructor
 * registers the three fields at indices 0 to 2, which Get and Set mirror.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleLifeInfo :  GeneratedCommon.Reflection.IRecordAccessor
	{
		public int Max { get; set; }
		public int Previous { get; set; }
		public int Current { get; set; }
		public BattleLifeInfo()
		{
		}
		public BattleLifeInfo(int max, int previous, int current)
		{
			this.Max = max;
			this.Previous = previous;
			this.Current = current;
		}
		/// <summary>
		/// All three values are ints, so the copy and the source share nothing after this
		/// constructor runs.
		/// </summary>
		public BattleLifeInfo(BattleLifeInfo x)
			: this(x.Max, x.Previous, x.Current)
		{
		}
		static BattleLifeInfo()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleLifeInfo),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleLifeInfo), new[]
					{
						new RecordFieldInfo (typeof(int), "max", 0),
						new RecordFieldInfo (typeof(int), "previous", 1),
						new RecordFieldInfo (typeof(int), "current", 2)
						}, 769673903, 
					New, 
					null
					)
				);
		}
		private static BattleLifeInfo New()
		{
			return new BattleLifeInfo();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Max;
				case 1: return this.Previous;
				case 2: return this.Current;
			}
			// An index outside 0 to 2 yields null instead of throwing, and Set ignores such an
			// index without any error.
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Max = (int)value;
					break;
				case 1:
					Previous = (int)value;
					break;
				case 2:
					Current = (int)value;
					break;
			}
		}

		#endregion
	}
}
