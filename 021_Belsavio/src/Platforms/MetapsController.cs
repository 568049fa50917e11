/*
 * Sends analytics events, each through Track, to Metaps as an event and as a category:name action,
 * and to Google Analytics. The public methods turn game milestones into event names.
 */
using Belsavio.Models;

namespace Belsavio.Platforms
{
    public class MetapsController
    {
        private static void Track(string category, string name)
        {
            MetapsAnalyticsScript.TrackEvent(category, name);
            MetapsAnalyticsScript.TrackAction(category + ":" + name);
            GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory(category).SetEventAction(name));
        }

        public static void TrackBoot()
        {
            Track("Boot","Boot");
        }

        public static void TrackLoggedIn(GameModel game)
        {
            // On login the hero is treated as rising from level 0, so every five-level milestone
            // up to the current level is sent.
            TrackHasAlliance(game.Repository.User.Item.HasAlliance);

            var valiant = game.Valiant;
            TrackHeroLeveledUp(0, valiant.Repository.Hero.Item.Level);
        }

        // 同盟に加入を確認した時(Looignにした時)
        public static void TrackHasAlliance(bool hasAlliance)
        {
            Track("Alliance", "HasAlliance" + hasAlliance.ToString());
        }

        // ヒーローのレベルアップをした時
        public static void TrackHeroLeveledUp(int prevLevel, int currentLevel)
        {
            // Integer division turns levels into five-level steps; from 7 to 16, prev is 1 and
            // current 3, sending Level10 and Level15. Nothing is sent unless current is above
            // prev.
            var current = currentLevel / 5;
            var prev = prevLevel / 5;

            for (var i = prev; i < current; i++)
            {
                Track("Hero", "Level" + ((i+1) * 5).ToString());
            }
        }

        // ヒント取得した時
        public static void TrackHintCount(int hintCount)
        {
            // Count 1 and multiples of 5 are sent, e.g. 10 gives Count10 and 7 nothing; 0 also
            // passes and gives Count0.
            if (hintCount == 1 || hintCount % 5 == 0)
            {
                var name = hintCount == 1 ? "1" : ((hintCount / 5) * 5).ToString();
                Track("Hint", "Count" + name);
            }
        }

        // 招待コードを入力した時
        public static void TrackInvited()
        {
            Track("Invitation", "Invited");
        }

        public static void TrackInvitationAchieved()
        {
            Track("Invitation", "Achieved");
        }

    }
}
