/*
 * Holds one master record with an id, image id, display grade, optional alliance flag, name and
 * two platform achievement ids. Generic record code reads and writes the seven fields by position
 * through IRecordAccessor. The static constructor registers a table with the same positions and
 * snake_case column names, plus a factory that returns a blank instance. IIdentifiable exposes Id
 * as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 称号概要マスタ(ID, System.Int32型)
	/// </summary>
	public class MemorialTitleOutline : global::GeneratedCommon.Reflection.IRecordAccessor
		, global::WelneLio.Inventories.IIdentifiable
	{
		public int Id { get; set; }
		public int ImageId { get; set; }
		public int DisplayGrade { get; set; }
		public bool? IsAlliance { get; set; }
		public string Name { get; set; }
		public string GameCenterAchivementId { get; set; }
		public string GooglePlayGamesAchivementId { get; set; }

		public MemorialTitleOutline()
		{
		}

		public MemorialTitleOutline(int id, int imageId, int displayGrade, bool? isAlliance, string name, string gameCenterAchivementId, string googlePlayGamesAchivementId)
		{
			Id = id;
			ImageId = imageId;
			DisplayGrade = displayGrade;
			IsAlliance = isAlliance;
			Name = name;
			GameCenterAchivementId = gameCenterAchivementId;
			GooglePlayGamesAchivementId = googlePlayGamesAchivementId;
		}

		/// <summary>
		/// x must not be null, since each of its properties is read.
		/// </summary>
		public MemorialTitleOutline(MemorialTitleOutline x)
			: this(x.Id, x.ImageId, x.DisplayGrade, x.IsAlliance, x.Name, x.GameCenterAchivementId, x.GooglePlayGamesAchivementId)
		{
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			// Positions 0–6 must match the indexes in the static constructor's table, so adding or
			// reordering a field means changing Get, Set and that table together. Unknown
			// positions return null, which looks the same as a null IsAlliance or Name.
			switch (index)
			{
				case 0:return Id;
				case 1:return ImageId;
				case 2:return DisplayGrade;
				case 3:return IsAlliance;
				case 4:return Name;
				case 5:return GameCenterAchivementId;
				case 6:return GooglePlayGamesAchivementId;
				default:return null;
			}
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			// Each case unboxes with a direct cast. A null value for an int position throws
			// NullReferenceException, a value of another type throws InvalidCastException, and
			// unknown positions are ignored.
			switch (index)
			{
				case 0:Id = (int)value;
					break;
				case 1:ImageId = (int)value;
					break;
				case 2:DisplayGrade = (int)value;
					break;
				case 3:IsAlliance = (bool?)value;
					break;
				case 4:Name = (string)value;
					break;
				case 5:GameCenterAchivementId = (string)value;
					break;
				case 6:GooglePlayGamesAchivementId = (string)value;
					break;
			}
		}

		static MemorialTitleOutline()
		{
			// Runs once, before the type is first used, so the registration exists only after
			// something touches this class.
			TypeRepository.Register(typeof(MemorialTitleOutline), new ComplexTypeInfo(
				typeof(MemorialTitleOutline),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(int), "image_id", 1),
					new RecordFieldInfo(typeof(int), "display_grade", 2),
					new RecordFieldInfo(typeof(bool?), "is_alliance", 3),
					new RecordFieldInfo(typeof(string), "name", 4),
					new RecordFieldInfo(typeof(string), "game_center_achivement_id", 5),
					new RecordFieldInfo(typeof(string), "google_play_games_achivement_id", 6),
				},
				-1553626641,
				New,
				null
			));
		}

		static object New()
		{
			return new MemorialTitleOutline();
		}

		/// <summary>
		/// Converts Id through Identity's explicit conversion from int on every read.
		/// </summary>
		global::WelneLio.Inventories.Identity IIdentifiable.Id
		{
			get
			{
				return (global::WelneLio.Inventories.Identity)Id;
			}
		}
	}
}
