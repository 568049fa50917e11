/*
 * Summarizes a battle from one side: whether it was offensive, the opposing user outline, a city
 * position, soldier and valiant sections, and the lost power as a long. Construction passes each
 * non-null object member through DeepClone. The static constructor registers the six fields at
 * indices 0 to 5, and Get and Set switch on those same indices. When a repository is set, it is
 * stored and forwarded to the user outline and the valiant section.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReport :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public bool IsOffensive { get; set; }
		public UserOutline UserOutline { get; set; }
		public GlobalPosition CityPosition { get; set; }
		public BattleReportSoldiersItem BattleReportSoldiersItem { get; set; }
		public BattleReportValiantItem BattleReportValiantItem { get; set; }
		public long LostPower { get; set; }
		public BattleReport()
		{
		}
		/// <summary>
		/// Value members are assigned as given. Each null reference argument leaves its property
		/// null, which the SetRepository methods check before forwarding.
		/// </summary>
		public BattleReport(bool isOffensive, Belsavio.DataModels.UserOutline userOutline, Belsavio.DataModels.GlobalPosition cityPosition, Belsavio.DataModels.BattleReportSoldiersItem battleReportSoldiersItem, Belsavio.DataModels.BattleReportValiantItem battleReportValiantItem, long lostPower)
		{
			this.IsOffensive = isOffensive;
			if (userOutline != null) this.UserOutline = (Belsavio.DataModels.UserOutline)userOutline.DeepClone();
			if (cityPosition != null) this.CityPosition = (Belsavio.DataModels.GlobalPosition)cityPosition.DeepClone();
			if (battleReportSoldiersItem != null) this.BattleReportSoldiersItem = (Belsavio.DataModels.BattleReportSoldiersItem)battleReportSoldiersItem.DeepClone();
			if (battleReportValiantItem != null) this.BattleReportValiantItem = (Belsavio.DataModels.BattleReportValiantItem)battleReportValiantItem.DeepClone();
			this.LostPower = lostPower;
		}
		public BattleReport(BattleReport x)
			: this(x.IsOffensive, x.UserOutline, x.CityPosition, x.BattleReportSoldiersItem, x.BattleReportValiantItem, x.LostPower)
		{
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleReport()
		{
			// The index given to each RecordFieldInfo must match the case numbers in Get and Set.
			// Adding a field means extending the registration, both switches and the constructors
			// together.
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleReport),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleReport), new[]
					{
						new RecordFieldInfo (typeof(bool), "is_offensive", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.UserOutline), "user_outline", 1),
						new RecordFieldInfo (typeof(Belsavio.DataModels.GlobalPosition), "city_position", 2),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleReportSoldiersItem), "battle_report_soldiers_item", 3),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleReportValiantItem), "battle_report_valiant_item", 4),
						new RecordFieldInfo (typeof(long), "lost_power", 5)
						}, 1411100266, 
					New, 
					null
					)
				);
		}
		private static BattleReport New()
		{
			return new BattleReport();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.IsOffensive;
				case 1: return this.UserOutline;
				case 2: return this.CityPosition;
				case 3: return this.BattleReportSoldiersItem;
				case 4: return this.BattleReportValiantItem;
				// LostPower comes back boxed as a long, so a caller unboxing it as int would
				// throw.
				case 5: return this.LostPower;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					IsOffensive = (bool)value;
					break;
				case 1:
					UserOutline = (Belsavio.DataModels.UserOutline)value;
					break;
				case 2:
					CityPosition = (Belsavio.DataModels.GlobalPosition)value;
					break;
				case 3:
					BattleReportSoldiersItem = (Belsavio.DataModels.BattleReportSoldiersItem)value;
					break;
				case 4:
					BattleReportValiantItem = (Belsavio.DataModels.BattleReportValiantItem)value;
					break;
				case 5:
					// The cast needs a boxed long; a boxed int, even a small value such as 5,
					// throws InvalidCastException.
					LostPower = (long)value;
					break;
			}
		}

		#endregion
		/// <summary>
		/// Only UserOutline and BattleReportValiantItem receive the repository; CityPosition and
		/// BattleReportSoldiersItem are not passed it here.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.UserOutline != null)this.UserOutline.SetRepository(repository);
			if(this.BattleReportValiantItem != null)this.BattleReportValiantItem.SetRepository(repository);
		}
		/// <summary>
		/// Same forwarding as the master version, but with the sync repository.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.UserOutline != null)this.UserOutline.SetRepository(repository);
			if(this.BattleReportValiantItem != null)this.BattleReportValiantItem.SetRepository(repository);
		}
	}
}
