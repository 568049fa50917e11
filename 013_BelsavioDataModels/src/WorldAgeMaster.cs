/*
 * Describes one world age: its id, name, the number of days for switching, and optional caps on
 * stronghold grade and valiant level. A static constructor registers five indexed fields for the
 * serializer. IsLast is not serialized and is filled in afterwards by Resolve from code within the
 * same assembly.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class WorldAgeMaster
		: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	{
		/// <summary>
		/// False until Resolve is called, since it is neither registered nor handled by any
		/// accessor.
		/// </summary>
		public bool IsLast { get; private set; }

		/// <summary>
		/// Internal, so only code in this assembly can mark the final age.
		/// </summary>
		internal void Resolve(bool isLast)
		{
			this.IsLast = isLast;
		}

		public int Id { get; set; }
		public int DaysOfSwitching { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Null means no value is set for that cap.
		/// </summary>
		public int? MaxStrongholdGrade { get; set; }
		public int? MaxValiantLevel { get; set; }

		public WorldAgeMaster() { }
		public WorldAgeMaster(int id, int daysOfSwitching, string name, int? maxStrongholdGrade, int? maxValiantLevel)
		{
			this.Id = id;
			this.DaysOfSwitching = daysOfSwitching;
			this.Name = name;
			this.MaxStrongholdGrade = maxStrongholdGrade;
			this.MaxValiantLevel = maxValiantLevel;
		}

		static WorldAgeMaster()
		{
			TypeRepository.Register(typeof(WorldAgeMaster), new ComplexTypeInfo(typeof(WorldAgeMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "days_of_switching", 1, true),
				new RecordFieldInfo(typeof(string), "name", 2, false),
				new RecordFieldInfo(typeof(int?), "max_stronghold_grade", 3, true),
				new RecordFieldInfo(typeof(int?), "max_valiant_level", 4, true),
			}, key: 258466348, factory: () => new WorldAgeMaster()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return DaysOfSwitching;
				case 2: return Name;
				case 3: return MaxStrongholdGrade;
				case 4: return MaxValiantLevel;
				default: return null;
			}
		}

		/// <summary>
		/// Every field except Name has a numeric form. The nullable caps pass through Number's
		/// conversion from int?.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return DaysOfSwitching;
				case 3: return MaxStrongholdGrade;
				case 4: return MaxValiantLevel;

				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.DaysOfSwitching = (int)value; break;
				case 2: this.Name = (string)value; break;
				case 3: this.MaxStrongholdGrade = (int?)value; break;
				case 4: this.MaxValiantLevel = (int?)value; break;
			}
		}

		/// <summary>
		/// The same four indexes as GetNumber are writable here; index 2 (Name) is ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Id = value; break;
				case 1: this.DaysOfSwitching = value; break;
				case 3: this.MaxStrongholdGrade = value; break;
				case 4: this.MaxValiantLevel = value; break;
			}
		}
		/// <summary>
		/// The identity is derived from Id.
		/// </summary>
		Identity IIdentifiable.Id => this.Id.ToIdentity();
	}
}
