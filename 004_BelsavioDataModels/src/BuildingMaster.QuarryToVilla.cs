/*
 * Defines six concrete building-master record types: Quarry, Sanctuary, Storehouse, Stronghold,
 * Strongroom and Villa, each deriving from BuildingMaster and built from one shared pattern. When
 * the runtime first initializes each class, its static constructor registers a field table with
 * TypeRepository, passing the class's private New factory. IRecordAccessor.Get and Set then read
 * and write properties by the integer positions in that table, so the table, the FieldId enum and
 * both switches must stay in step. After loading, SetRepository hands each record and its Grades
 * array the MasterRepository they resolve references against.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Quarry building record carrying only the fields common to all building masters; its
	/// Discriminator reports BuildingMasterType.Quarry.
	/// </summary>
	public class BuildingMasterQuarry
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		/// <summary>
		/// The runtime runs this once, before the first instance is created or a static member is
		/// used. Registration therefore happens only once the type is touched. Each RecordFieldInfo
		/// pairs a CLR type, a wire name and the FieldId position that Get and Set switch on. The
		/// trailing numeric arguments are passed through unchanged.
		/// </summary>
		static BuildingMasterQuarry()
		{
			TypeRepository.Register(typeof(BuildingMasterQuarry), new MergedChildTypeInfo(typeof(BuildingMasterQuarry), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
			}, -348751327, New, 12));
		}

		/// <summary>
		/// Fixed per class, letting code that holds a BuildingMaster tell the concrete kind apart
		/// without type checks.
		/// </summary>
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Quarry; }
		}

		/// <summary>
		/// Positions used both in the registration table and in the Get/Set switches; renumbering
		/// one without the others makes index-based access read or write the wrong property.
		/// </summary>
		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
		}

		/// <summary>
		/// Used by New so the registry can create an empty record and fill it field by field
		/// through Set.
		/// </summary>
		public BuildingMasterQuarry()
		{
		}

		/// <summary>
		/// Value-typed and string arguments are assigned directly. Both sequences are materialised
		/// into new arrays, so later changes to the caller's collection do not reach this record.
		/// Passing null for either sequence skips its assignment, leaving that property as it was;
		/// an empty sequence yields an empty array.
		/// </summary>
		public BuildingMasterQuarry(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			// DeepClone is called on each grade, so the stored array holds new grade objects
			// rather than the caller's instances.
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			// ToArray copies the ints, so a source array passed here is not shared with the
			// record.
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		/// <summary>
		/// Copy constructor routed through the field-wise constructor, so grades are cloned and
		/// place ids copied as above; a null x throws NullReferenceException while the arguments
		/// are read.
		/// </summary>
		public BuildingMasterQuarry(BuildingMasterQuarry x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}

		/// <summary>
		/// Casting any int to FieldId succeeds, so an out-of-range index falls through the switch
		/// rather than throwing. Nullable properties box to null when empty, which makes an unset
		/// IsInside indistinguishable from an unknown index. For example, Get(7) returns
		/// RecommendedPlaceIds, while Get(12) returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
			}
			// Reached for any index outside 0 through 7.
			return null;
		}
		/// <summary>
		/// Casts value to the property's declared type. An unknown index is silently ignored.
		/// Unlike the constructor, arrays are stored by reference with no copy or clone, so the
		/// caller and the record share them afterwards.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				// Unboxing null into int throws NullReferenceException, and a boxed value of
				// another type, such as a long, throws InvalidCastException, so the id must arrive
				// as a boxed int.
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				// Casting to a nullable type accepts null, so Set(3, null) clears IsInside instead
				// of throwing.
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				// The array must already be a BuildingGradeMaster[]; an array of some other
				// element type fails the cast.
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
			}
		}
		/// <summary>
		/// Static factory handed to TypeRepository.Register; it is private, so the registry is its
		/// only route from outside the class.
		/// </summary>
		static BuildingMasterQuarry New()
		{
			return new BuildingMasterQuarry();
		}
		/// <summary>
		/// Stores the repository in the inherited _masters field, then forwards it to the Grades
		/// array so each grade can resolve against the same repository. This must be called after
		/// Grades is filled; an array assigned later through Set does not receive the repository
		/// until this runs again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// The null check skips records created by New whose grades were never set.
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

	/// <summary>
	/// Sanctuary building record with the same eight common fields as Quarry; only the registration
	/// arguments and the Discriminator value differ.
	/// </summary>
	public class BuildingMasterSanctuary
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		/// <summary>
		/// Same field table as the other common-field types; the numeric arguments differ per class
		/// and are passed through as given.
		/// </summary>
		static BuildingMasterSanctuary()
		{
			TypeRepository.Register(typeof(BuildingMasterSanctuary), new MergedChildTypeInfo(typeof(BuildingMasterSanctuary), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
			}, 586573198, New, 16));
		}

		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Sanctuary; }
		}

		/// <summary>
		/// Must match the positions in the static registration above.
		/// </summary>
		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
		}

		public BuildingMasterSanctuary()
		{
		}

		/// <summary>
		/// Clones grades and copies place ids just as the Quarry constructor does; null sequences
		/// leave those properties unassigned.
		/// </summary>
		public BuildingMasterSanctuary(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		public BuildingMasterSanctuary(BuildingMasterSanctuary x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}

		/// <summary>
		/// Index 0 through 7 map to the common properties; anything else returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
			}
			return null;
		}
		/// <summary>
		/// Stores arrays by reference and ignores unknown indexes; a null value for id throws on
		/// unboxing.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
			}
		}
		static BuildingMasterSanctuary New()
		{
			return new BuildingMasterSanctuary();
		}
		/// <summary>
		/// Sets _masters and passes the repository to Grades when it is present.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

	/// <summary>
	/// Storehouse building record with only the common fields, reporting
	/// BuildingMasterType.Storehouse.
	/// </summary>
	public class BuildingMasterStorehouse
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		static BuildingMasterStorehouse()
		{
			// Registered with its own pair of numeric arguments alongside the shared eight-field
			// table.
			TypeRepository.Register(typeof(BuildingMasterStorehouse), new MergedChildTypeInfo(typeof(BuildingMasterStorehouse), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
			}, 1011655595, New, 3));
		}

		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Storehouse; }
		}

		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
		}

		public BuildingMasterStorehouse()
		{
		}

		/// <summary>
		/// Field-wise constructor; the grade objects are cloned and the place-id array is rebuilt
		/// from the sequence.
		/// </summary>
		public BuildingMasterStorehouse(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		public BuildingMasterStorehouse(BuildingMasterStorehouse x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}

		/// <summary>
		/// Unset nullable fields and unknown indexes both come back as null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
			}
			return null;
		}
		/// <summary>
		/// A value of the wrong boxed type throws InvalidCastException on the matching case.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
			}
		}
		static BuildingMasterStorehouse New()
		{
			return new BuildingMasterStorehouse();
		}
		/// <summary>
		/// Call again after replacing Grades through Set so the new grades receive the repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

	/// <summary>
	/// Stronghold building record: the common fields plus three integer grade thresholds and an
	/// array of StrongholdGradeMaster entries, occupying positions 8 through 11.
	/// </summary>
	public class BuildingMasterStronghold
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		static BuildingMasterStronghold()
		{
			// The table has twelve entries. The four extra fields must keep positions 8 to 11 in
			// both this table and FieldId, or Get and Set will misroute them.
			TypeRepository.Register(typeof(BuildingMasterStronghold), new MergedChildTypeInfo(typeof(BuildingMasterStronghold), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
				new RecordFieldInfo(typeof(int), "familiarity_grade", (int)FieldId.familiarity_grade),
				new RecordFieldInfo(typeof(int), "capturable_grade", (int)FieldId.capturable_grade),
				new RecordFieldInfo(typeof(int), "sealable_grade", (int)FieldId.sealable_grade),
				new RecordFieldInfo(typeof(StrongholdGradeMaster[]), "stronghold_grades", (int)FieldId.stronghold_grades),
			}, 1334999037, New, 1));
		}

		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Stronghold; }
		}

		/// <summary>
		/// Plain int rather than int?, so a record built by New reads 0 here until Set or the
		/// constructor supplies a value.
		/// </summary>
		public int FamiliarityGrade { get; set; }
		public int CapturableGrade { get; set; }
		public int SealableGrade { get; set; }
		/// <summary>
		/// Null on a record created by New until index 11 is set.
		/// </summary>
		public StrongholdGradeMaster[] StrongholdGrades { get; set; }
		/// <summary>
		/// Extends the common numbering. Positions 0 to 7 keep the same meaning as in the other
		/// building types.
		/// </summary>
		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
			familiarity_grade = 8,
			capturable_grade = 9,
			sealable_grade = 10,
			stronghold_grades = 11,
		}

		public BuildingMasterStronghold()
		{
		}

		/// <summary>
		/// Takes the common eight arguments followed by the four Stronghold-specific ones. The
		/// three grade ints are copied directly. Both grade sequences are cloned element by
		/// element.
		/// </summary>
		public BuildingMasterStronghold(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds, int familiarityGrade, int capturableGrade, int sealableGrade, global::System.Collections.Generic.IEnumerable<StrongholdGradeMaster> strongholdGrades)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
			this.FamiliarityGrade = familiarityGrade;
			this.CapturableGrade = capturableGrade;
			this.SealableGrade = sealableGrade;
			// Cloned the same way as Grades, so the record does not share StrongholdGradeMaster
			// objects with the source sequence.
			if (strongholdGrades != null) this.StrongholdGrades = strongholdGrades.Select(a => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Copy constructor that passes all twelve properties through the field-wise constructor;
		/// this clones both grade arrays and copies the place ids.
		/// </summary>
		public BuildingMasterStronghold(BuildingMasterStronghold x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds, x.FamiliarityGrade, x.CapturableGrade, x.SealableGrade, x.StrongholdGrades)
		{
		}

		/// <summary>
		/// Covers indexes 0 to 11; the three int grades box to non-null values even when never set.
		/// Get(11) here returns StrongholdGrades, whereas the same index on the other five types
		/// returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
				case FieldId.familiarity_grade: return FamiliarityGrade;
				case FieldId.capturable_grade: return CapturableGrade;
				case FieldId.sealable_grade: return SealableGrade;
				case FieldId.stronghold_grades: return StrongholdGrades;
			}
			return null;
		}
		/// <summary>
		/// Unboxing null for indexes 8 to 10 throws, because those properties are non-nullable
		/// ints.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
				// Value must be a boxed int; a boxed long or short fails the unbox.
				case FieldId.familiarity_grade: FamiliarityGrade = (int)value; break;
				case FieldId.capturable_grade: CapturableGrade = (int)value; break;
				case FieldId.sealable_grade: SealableGrade = (int)value; break;
				// Stored as the given array instance, without the cloning the constructor
				// performs.
				case FieldId.stronghold_grades: StrongholdGrades = (StrongholdGradeMaster[])value; break;
			}
		}
		static BuildingMasterStronghold New()
		{
			return new BuildingMasterStronghold();
		}
		/// <summary>
		/// Assigns _masters, then passes the repository to the Grades array only when it is
		/// non-null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

	/// <summary>
	/// Strongroom building record using only the common fields, with Discriminator
	/// BuildingMasterType.Strongroom.
	/// </summary>
	public class BuildingMasterStrongroom
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		static BuildingMasterStrongroom()
		{
			// Registers the common eight-field layout with this class's own numeric arguments and
			// factory.
			TypeRepository.Register(typeof(BuildingMasterStrongroom), new MergedChildTypeInfo(typeof(BuildingMasterStrongroom), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
			}, -2019254307, New, 4));
		}

		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Strongroom; }
		}

		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
		}

		public BuildingMasterStrongroom()
		{
		}

		/// <summary>
		/// Materialises the sequences into fresh arrays; grades go through DeepClone first.
		/// </summary>
		public BuildingMasterStrongroom(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		public BuildingMasterStrongroom(BuildingMasterStrongroom x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}

		/// <summary>
		/// Indexes outside 0 to 7 return null without error.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
			}
			return null;
		}
		/// <summary>
		/// Writes one property per call. When loading, fill every field before calling
		/// SetRepository so Grades is present to receive it.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
			}
		}
		static BuildingMasterStrongroom New()
		{
			return new BuildingMasterStrongroom();
		}
		/// <summary>
		/// Links this record and its grades, when present, to the repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

	/// <summary>
	/// Villa building record with the common fields only, reporting BuildingMasterType.Villa.
	/// </summary>
	public class BuildingMasterVilla
		: BuildingMaster, IRecordAccessor, 
			IDependent<MasterRepository>
	{
		static BuildingMasterVilla()
		{
			// Same eight-entry table as the other common-field types. The numeric arguments are
			// this class's own and are passed through as given.
			TypeRepository.Register(typeof(BuildingMasterVilla), new MergedChildTypeInfo(typeof(BuildingMasterVilla), new []
			{
				new RecordFieldInfo(typeof(int), "id", (int)FieldId.id),
				new RecordFieldInfo(typeof(string), "description", (int)FieldId.description),
				new RecordFieldInfo(typeof(string), "name", (int)FieldId.name),
				new RecordFieldInfo(typeof(bool?), "is_inside", (int)FieldId.is_inside),
				new RecordFieldInfo(typeof(int?), "max_construction", (int)FieldId.max_construction),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", (int)FieldId.deletion_seconds),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", (int)FieldId.grades),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", (int)FieldId.recommended_place_ids),
			}, 1506057028, New, 9));
		}

		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Villa; }
		}

		enum FieldId
		{
			id = 0,
			description = 1,
			name = 2,
			is_inside = 3,
			max_construction = 4,
			deletion_seconds = 5,
			grades = 6,
			recommended_place_ids = 7,
		}

		public BuildingMasterVilla()
		{
		}

		/// <summary>
		/// A null grades or recommendedPlaceIds argument leaves that property as it was; anything
		/// else is copied into a new array.
		/// </summary>
		public BuildingMasterVilla(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, global::System.Collections.Generic.IEnumerable<BuildingGradeMaster> grades, global::System.Collections.Generic.IEnumerable<int> recommendedPlaceIds)
		{
			this.Id = id;
			this.Description = description;
			this.Name = name;
			this.IsInside = isInside;
			this.MaxConstruction = maxConstruction;
			this.DeletionSeconds = deletionSeconds;
			if (grades != null) this.Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) this.RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		public BuildingMasterVilla(BuildingMasterVilla x) : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}

		/// <summary>
		/// Boxes each property. A null return can mean an empty nullable, a null reference or an
		/// index outside the table.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch ((FieldId)index)
			{
				case FieldId.id: return Id;
				case FieldId.description: return Description;
				case FieldId.name: return Name;
				case FieldId.is_inside: return IsInside;
				case FieldId.max_construction: return MaxConstruction;
				case FieldId.deletion_seconds: return DeletionSeconds;
				case FieldId.grades: return Grades;
				case FieldId.recommended_place_ids: return RecommendedPlaceIds;
			}
			return null;
		}
		/// <summary>
		/// Unknown indexes are ignored; array values are kept as the same instance the caller
		/// passed.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch((FieldId)index)
			{
				case FieldId.id: Id = (int)value; break;
				case FieldId.description: Description = (string)value; break;
				case FieldId.name: Name = (string)value; break;
				case FieldId.is_inside: IsInside = (bool?)value; break;
				case FieldId.max_construction: MaxConstruction = (int?)value; break;
				case FieldId.deletion_seconds: DeletionSeconds = (int?)value; break;
				case FieldId.grades: Grades = (BuildingGradeMaster[])value; break;
				case FieldId.recommended_place_ids: RecommendedPlaceIds = (int[])value; break;
			}
		}
		static BuildingMasterVilla New()
		{
			return new BuildingMasterVilla();
		}
		/// <summary>
		/// Stores the repository in _masters and propagates it into Grades when that array exists.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}

}
