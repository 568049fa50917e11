/*
 * Builds the data for the achievement dialog from either alliance achievements or a user's
 * achievements. Rows are numbered by their position so that they alternate in shade.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.Platforms;

namespace Belsavio.Common.Achievement
{
    public class AchievementDialogModel : GeneratedCommon.Data.BindableBase
    {
        public AchievementDialogModel(IEnumerable<DataModels.Achievement> achievements)
        {
            ContentModels = achievements.Select((x, i) => new AchievementContentModel(x, i)).ToArray();
            IsAlliance = true;
            ActiveLeaderboardButton = false;
        }

        public AchievementDialogModel(IEnumerable<DataModels.UserAchievement> achievements, bool isSocialSignIn, bool isSelf)
        {
            ContentModels = achievements.Select((x, i) => new AchievementContentModel(x.Achievement, i)).ToArray();
            // For the player's own achievements, a leaderboard entry is made for each achievement
            // that has a Game Center or a Google Play Games board id, carrying that achievement's
            // Value as the score. Given three achievements where one has neither id, two entries
            // result. Otherwise SocialLeaderboards stays null and nothing is reported.
            if (isSelf)
            {
                SocialLeaderboards = achievements.Where(x => !string.IsNullOrEmpty(x.GameCenterLeaderBoardId) || !string.IsNullOrEmpty(x.GooglePlayGamesLeaderBoardId))
                    .Select(x => {
                        return new Belsavio.Platforms.SocialLeaderboard(new SocialId(x.GameCenterLeaderBoardId, x.GooglePlayGamesLeaderBoardId), x.Achievement.Value);
                    }).ToArray();
            }
            IsAlliance = false;
            ActiveLeaderboardButton = isSocialSignIn;
        }

        public AchievementContentModel[] ContentModels { get; private set; }
        public bool IsAlliance { get; private set; }
        public SocialLeaderboard[] SocialLeaderboards { get; private set; }
        public bool ActiveLeaderboardButton { get; private set; }
    }
}
