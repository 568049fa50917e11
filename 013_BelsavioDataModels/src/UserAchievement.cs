/*
 * Holds an achievement together with two leaderboard id strings and registers the three as record
 * fields 0 to 2 with TypeRepository. Generic access goes through IRecordAccessor. Because no field
 * is numeric, the IRecordNumberAccessor members return default(Number) and ignore writes.
 */
namespace Belsavio.DataModels
{
	using System;
	using GeneratedCommon.Serialization;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Repository;

	public class UserAchievement : IRecordAccessor, IRecordNumberAccessor
	{
		public Achievement Achievement { get; set; }
		public String GameCenterLeaderBoardId { get; set; }
		public String GooglePlayGamesLeaderBoardId { get; set; }

		public UserAchievement()
		{
		}

		public UserAchievement(Achievement achievement, String gameCenterLeaderBoardId, String googlePlayGamesLeaderBoardId)
		{
			this.Achievement = achievement;
			this.GameCenterLeaderBoardId = gameCenterLeaderBoardId;
			this.GooglePlayGamesLeaderBoardId = googlePlayGamesLeaderBoardId;
		}

		static UserAchievement()
		{
			// The factory uses the parameterless constructor, so a newly created record has every
			// field at its default until Set fills it.
			TypeRepository.Register(typeof(UserAchievement), new ComplexTypeInfo(typeof(UserAchievement), new[]
			{
				new RecordFieldInfo(typeof(Achievement), "achievement", 0, false),
				new RecordFieldInfo(typeof(String), "game_center_leader_board_id", 1, false),
				new RecordFieldInfo(typeof(String), "google_play_games_leader_board_id", 2, false),
			}, 1567846983, () => new UserAchievement(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Achievement;
				case 1: return this.GameCenterLeaderBoardId;
				case 2: return this.GooglePlayGamesLeaderBoardId;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		/// <summary>
		/// A value of the wrong type throws InvalidCastException. For the string fields, a null
		/// value is stored as null. Other indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Achievement = (Achievement)value; break;
				case 1: this.GameCenterLeaderBoardId = (String)value; break;
				case 2: this.GooglePlayGamesLeaderBoardId = (String)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}
	}
}
