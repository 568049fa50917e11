/*
 * Carries one record with integer Id, ImageId and DisplayGrade, a nullable IsAlliance flag and
 * three strings, at record indices 0 to 6 in that order. The static constructor registers this
 * layout with TypeRepository. Get and Set switch on the same indices, while GetNumber and
 * SetNumber cover only the numeric indices 0 to 3. IIdentifiable exposes Id as an Identity.
 */
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {		
	public class MemorialTitleOutline : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		/// Id
		public int Id { get; set; }
		/// アイテム画像ID (masters/small.mid)
		public int ImageId { get; set; }
		/// 表示ランク (1: 高, ..., 4:低)
		public int DisplayGrade { get; set; }
		/// 連合用表彰か(0: 国, 1: 連合)
		public bool? IsAlliance { get; set; }
		/// 呼称
		public string Name { get; set; }
		/// 個人称号用Game Center実績ID (Game Center国通知時のみ)
		public string GameCenterAchivementId { get; set; }
		/// 個人称号用Google Play Games実績ID (Google Play Games国通知時のみ)
		public string GooglePlayGamesAchivementId { get; set; }


		public MemorialTitleOutline()
		{
		}

		public MemorialTitleOutline(int id, int imageId, int displayGrade, bool? isAlliance, string name, string gameCenterAchivementId, string googlePlayGamesAchivementId)
		{
			this.Id = id;
			this.ImageId = imageId;
			this.DisplayGrade = displayGrade;
			this.IsAlliance = isAlliance;
			this.Name = name;
			this.GameCenterAchivementId = gameCenterAchivementId;
			this.GooglePlayGamesAchivementId = googlePlayGamesAchivementId;
		}

			
		static MemorialTitleOutline()
		{
			// The flag is true for the four indices 0 to 3, including the nullable bool, which
			// matches the cases in GetNumber and SetNumber. It is false for the three strings.
			TypeRepository.Register(typeof(MemorialTitleOutline), new ComplexTypeInfo(typeof(MemorialTitleOutline), new[] {new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int), "image_id", 1, true), new RecordFieldInfo(typeof(int), "display_grade", 2, true), new RecordFieldInfo(typeof(bool?), "is_alliance", 3, true), new RecordFieldInfo(typeof(string), "name", 4, false), new RecordFieldInfo(typeof(string), "game_center_achivement_id", 5, false), new RecordFieldInfo(typeof(string), "google_play_games_achivement_id", 6, false)}, -1530427342, () => new MemorialTitleOutline(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0 : return Id;
				case 1 : return ImageId;
				case 2 : return DisplayGrade;
				// Returns the boxed bool?, which is null when IsAlliance has no value.
				case 3 : return IsAlliance;
				case 4 : return Name;
				case 5 : return GameCenterAchivementId;
				case 6 : return GooglePlayGamesAchivementId;
				default: return null;
			}
		}
		
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0 : return Id;
				case 1 : return ImageId;
				case 2 : return DisplayGrade;
				// The nullable bool is converted to Number the same way as the integers above it.
				case 3 : return IsAlliance;
				// Indices 4 to 6 hold strings, so they give a default Number, as unknown indices
				// do.
				default: return new Number();
			}
		}
		
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0 : Id = (int)value; break;
				case 1 : ImageId = (int)value; break;
				case 2 : DisplayGrade = (int)value; break;
				// A null value clears IsAlliance and a boxed bool is accepted, but any other type
				// throws InvalidCastException.
				case 3 : IsAlliance = (bool?)value; break;
				case 4 : Name = (string)value; break;
				case 5 : GameCenterAchivementId = (string)value; break;
				case 6 : GooglePlayGamesAchivementId = (string)value; break;
			}
		}
		
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0 : Id = (int)value; break;
				case 1 : ImageId = (int)value; break;
				case 2 : DisplayGrade = (int)value; break;
				case 3 : IsAlliance = (bool?)value; break;
			}
		}

		/// 識別子
		Identity IIdentifiable.Id {
			get { return this.Id.ToIdentity(); }
		}
	}
}
