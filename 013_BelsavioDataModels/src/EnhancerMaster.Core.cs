/*
 * Holds one enhancer item record: an id, item info, rarity, grade records and a crafting drama id.
 * It is registered with the type repository as five indexed fields. The accessors read and write
 * those fields by the same numbers, and the number accessors handle only the three int fields.
 * Each SetRepository stores its repository and forwards it to the Grades array. The DramaMaster
 * lookup in the other part of the class depends on the MasterRepository being set.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EnhancerMaster : Belsavio.DataModels.IItemMaster, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository> {
		/// <summary>
		/// Null until the SyncRepository SetRepository method runs.
		/// </summary>
		protected SyncRepository _inventories;
		/// <summary>
		/// Null until the MasterRepository SetRepository method runs; the DramaMaster lookup reads
		/// it through the private property.
		/// </summary>
		protected MasterRepository _masters;
		public int Id {
			get;
			set;
		}
		public Belsavio.DataModels.ItemInfo Info {
			get;
			set;
		}
		public int Rarity {
			get;
			set;
		}
		public Belsavio.DataModels.EnhancerGradeMaster[] Grades {
			get;
			set;
		}
		public int CraftDramaMasterId {
			get;
			set;
		}
		/// <summary>
		/// The registration's factory builds empty records with this constructor before filling
		/// them through the accessors.
		/// </summary>
		public EnhancerMaster() {
		}
		public EnhancerMaster(
			int id,
			Belsavio.DataModels.ItemInfo info,
			int rarity,
			Belsavio.DataModels.EnhancerGradeMaster[] grades,
			int craftDramaMasterId
		) {
			this.Id = id;
			this.Info = info;
			this.Rarity = rarity;
			this.Grades = grades;
			this.CraftDramaMasterId = craftDramaMasterId;
		}
		static EnhancerMaster() {
			// Indices 0 to 4 must match the accessor case labels. Info and Grades pass false as
			// the last argument, and the int fields pass true.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.EnhancerMaster), new GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(Belsavio.DataModels.EnhancerMaster),
				new GeneratedCommon.Reflection.RecordFieldInfo[]{
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"id",
						(int)0,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.ItemInfo),
						"info",
						(int)1,
						false
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"rarity",
						(int)2,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.EnhancerGradeMaster[]),
						"grades",
						(int)3,
						false
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"craft_drama_master_id",
						(int)4,
						true
					)
				},
				(int)1131745632,
				() => new Belsavio.DataModels.EnhancerMaster(),
				null
			));
		}
		// C#0003 RecordAccessor
		object GeneratedCommon.Reflection.IRecordAccessor.Get(
			int index
		) {
			// An unknown index returns null.
			switch (index) {
				case 0:
					return Id;
				case 1:
					return Info;
				case 2:
					return Rarity;
				case 3:
					return Grades;
				case 4:
					return CraftDramaMasterId;
				default:
					return null;
			}
		}
		// C#0003 RecordNumberAccessor
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(
			int index
		) {
			// Info (1) and Grades (3) are not numbers, so they fall to the default Number just
			// like an out-of-range index.
			switch (index) {
				case 0:
					return Id;
				case 2:
					return Rarity;
				case 4:
					return CraftDramaMasterId;
				default:
					return default(GeneratedCommon.Serialization.Number);
			}
		}
		// C#0003 RecordAccessor
		void GeneratedCommon.Reflection.IRecordAccessor.Set(
			int index,
			object value
		) {
			// The int cases throw on a null or mistyped value because of unboxing. Info and Grades
			// take null. Other indices are ignored.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 1:
					Info = (Belsavio.DataModels.ItemInfo)value;
					break;
				case 2:
					Rarity = (int)value;
					break;
				case 3:
					Grades = (Belsavio.DataModels.EnhancerGradeMaster[])value;
					break;
				case 4:
					CraftDramaMasterId = (int)value;
					break;
			}
		}
		// C#0003 RecordNumberAccessor
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(
			int index,
			GeneratedCommon.Serialization.Number value
		) {
			// Only indices 0, 2 and 4 are handled; all others are dropped without effect.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 2:
					Rarity = (int)value;
					break;
				case 4:
					CraftDramaMasterId = (int)value;
					break;
			}
		}
		// C#0003 IIdentifiable
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
			get {
				// Converts the int Id to an Identity with the ToIdentity extension.
				return Id.ToIdentity();
			}
		}
		// C#0003 IDependency
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(
			SyncRepository repository
		) {
			// Stores the repository, then hands it to each grade through the array's
			// SetRepository, skipping a null array.
			_inventories = repository;
			Grades?.SetRepository(repository);
		}
		private MasterRepository MasterRepository {
			get {
				return _masters;
			}
		}
		// C#0003 IDependency
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(
			MasterRepository repository
		) {
			// Must be called before DramaMaster is read, since that property looks up through this
			// stored repository.
			_masters = repository;
			Grades?.SetRepository(repository);
		}
	}
}
