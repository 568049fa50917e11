/*
 * Describes a valiant's part in a battle: its outline, a life record and an experience value. The
 * field constructor runs Valiant and LifeInfo through DeepClone and assigns Exp directly. The
 * static constructor registers the three fields at indices 0 to 2, which Get and Set follow.
 * Repositories are stored and forwarded to Valiant only, since BattleLifeInfo holds plain integers
 * and implements no repository interface.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReportValiantItem :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public ValiantOutline Valiant { get; set; }
		public BattleLifeInfo LifeInfo { get; set; }
		public int Exp { get; set; }
		public BattleReportValiantItem()
		{
		}
		public BattleReportValiantItem(Belsavio.DataModels.ValiantOutline valiant, Belsavio.DataModels.BattleLifeInfo lifeInfo, int exp)
		{
			if (valiant != null) this.Valiant = (Belsavio.DataModels.ValiantOutline)valiant.DeepClone();
			// A null argument leaves the matching property null, and a later SetRepository checks
			// Valiant for null before forwarding.
			if (lifeInfo != null) this.LifeInfo = (Belsavio.DataModels.BattleLifeInfo)lifeInfo.DeepClone();
			this.Exp = exp;
		}
		public BattleReportValiantItem(BattleReportValiantItem x)
			: this(x.Valiant, x.LifeInfo, x.Exp)
		{
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleReportValiantItem()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleReportValiantItem),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleReportValiantItem), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.ValiantOutline), "valiant", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleLifeInfo), "life_info", 1),
						new RecordFieldInfo (typeof(int), "exp", 2)
						}, -966857021, 
					New, 
					null
					)
				);
		}
		private static BattleReportValiantItem New()
		{
			return new BattleReportValiantItem();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Valiant;
				case 1: return this.LifeInfo;
				case 2: return this.Exp;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Valiant = (Belsavio.DataModels.ValiantOutline)value;
					break;
				case 1:
					LifeInfo = (Belsavio.DataModels.BattleLifeInfo)value;
					break;
				case 2:
					// Passing null here throws NullReferenceException on unboxing, because Exp is
					// a non-nullable int.
					Exp = (int)value;
					break;
			}
		}

		#endregion
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Forwarding happens only if Valiant is already set when this runs.
			if(this.Valiant != null)this.Valiant.SetRepository(repository);
		}
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.Valiant != null)this.Valiant.SetRepository(repository);
		}
	}
}
