/*
 * Holds one node of an ability tree: its id, texts, icon, rarity, layout position, unlock
 * conditions, required grade and per-grade records. The static constructor registers nine fields
 * by name and index, and the explicit accessors read and write the same indexes. Id, image id,
 * rarity and required grade are also available as numbers. The node's identity is derived from Id,
 * and SetRepository hands the repository to the unlock conditions and grades.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ノードごとのマスターデータ
	/// </summary>
	public class AbilityNodeMaster : IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, IDependent<MasterRepository>
	{
		/// <summary>
		/// Assigned in SetRepository and read back through the MasterRepository property.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// 存在する最大Grade数から最大Gradeかどうか判定する
		/// </summary>
		public bool IsMaxGrade(int grade)
		{
			// Returns true once grade has reached or passed the last defined grade. With 3 grades,
			// 3 and 4 return true and 2 returns false. This matches the 1-based grade numbering
			// used by AbilityMaster.GetGrade.
			return Grades.Length <= grade;
		}

		/// <summary>
		/// 必要な世界Age解禁
		/// </summary>
		public int? RequiredWorldAgeMasterId { get; internal set; }

		/// <summary>
		/// ノードId
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// システム上でのノード標記
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// ノードの説明
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// ノードのアイコン画像
		/// </summary>
		public int ImageId { get; set; }

		/// <summary>
		/// ノードのレアリティ
		/// </summary>
		public int Rarity { get; set; }

		/// <summary>
		/// ツリー配置上でのレイアウト情報
		/// </summary>
		public Position Layout { get; set; }

		/// <summary>
		/// 解禁に必要な条件
		/// </summary>
		public TermCondition[] RequiredConditions { get; set; }

		/// <summary>
		/// 必要なグレード
		/// </summary>
		public int? RequiredGrade { get; set; }

		/// <summary>
		/// グレードごとの獲得パラメータ
		/// </summary>
		public AbilityGradeMaster[] Grades { get; set; }

		public AbilityNodeMaster() { }
		public AbilityNodeMaster(int id, string name, string description, int imageId, int rarity, Position layout, TermCondition[] requiredConditions, int? requiredGrade, AbilityGradeMaster[] grades)
		{
			Id = id;
			Name = name;
			Description = description;
			ImageId = imageId;
			Rarity = rarity;
			Layout = layout;
			RequiredConditions = requiredConditions;
			RequiredGrade = requiredGrade;
			Grades = grades;
		}


		static AbilityNodeMaster()
		 {
			// Indexes 0–8 must match the accessor switches. RequiredWorldAgeMasterId has no entry
			// here or in the accessors, so record access by index never reads or writes it.
			TypeRepository.Register(typeof(AbilityNodeMaster), new ComplexTypeInfo(typeof(AbilityNodeMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1, false),
				new RecordFieldInfo(typeof(string), "description", 2, false),
				new RecordFieldInfo(typeof(int), "image_id", 3, true),
				new RecordFieldInfo(typeof(int), "rarity", 4, true),
				new RecordFieldInfo(typeof(Position), "layout", 5, false),
				new RecordFieldInfo(typeof(TermCondition[]), "required_conditions", 6, false),
				new RecordFieldInfo(typeof(int?), "required_grade", 7, true),
				new RecordFieldInfo(typeof(AbilityGradeMaster[]), "grades", 8, false)
			}, typeGuid: -1192592019, accessor: () => new AbilityNodeMaster(), recordAccessor: null));
		}
		/// <summary>
		/// Value-type fields are returned boxed; an unknown index gives null.
		/// </summary>
		object IRecordAccessor.Get(int index) { switch (index) {
			case 0: return this.Id;
			case 1: return this.Name;
			case 2: return this.Description;
			case 3: return this.ImageId;
			case 4: return this.Rarity;
			case 5: return this.Layout;
			case 6: return this.RequiredConditions;
			case 7: return this.RequiredGrade;
			case 8: return this.Grades;
			default: return null;/*<ここには通常来ない>*/
		} }
		/// <summary>
		/// The numeric indexes are 0, 3, 4 and 7, the same ones flagged true at registration;
		/// others return the default Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) { switch (index) {
			case 0: return (Number)this.Id;
			case 3: return (Number)this.ImageId;
			case 4: return (Number)this.Rarity;
			case 7: return (Number)this.RequiredGrade;
		} return default(Number); }
		/// <summary>
		/// Indexes 0, 3 and 4 unbox to int, so a null value throws NullReferenceException; index 7
		/// accepts null.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) { switch (index) {
			case 0: this.Id = (int)value; break;
			case 1: this.Name = (string)value; break;
			case 2: this.Description = (string)value; break;
			case 3: this.ImageId = (int)value; break;
			case 4: this.Rarity = (int)value; break;
			case 5: this.Layout = (Position)value; break;
			case 6: this.RequiredConditions = (TermCondition[])value; break;
			case 7: this.RequiredGrade = (int?)value; break;
			case 8: this.Grades = (AbilityGradeMaster[])value; break;
		} }
		/// <summary>
		/// Index 7 converts to int? while the others convert to plain int.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value) { switch (index) {
			case 0: this.Id = (int)value; break;
			case 3: this.ImageId = (int)value; break;
			case 4: this.Rarity = (int)value; break;
			case 7: this.RequiredGrade = (int?)value; break;
		} }
		/// <summary>
		/// Identity is taken directly from Id.
		/// </summary>
		Identity WelneLio.Inventories.IIdentifiable.Id => this.Id.ToIdentity();
		MasterRepository MasterRepository => _masters;
		/// <summary>
		/// Only the conditions and grades receive the repository, each when non-null; Layout does
		/// not.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (RequiredConditions != null) RequiredConditions.SetRepository(repository);
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
