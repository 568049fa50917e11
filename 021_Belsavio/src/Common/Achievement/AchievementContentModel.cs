/*
 * Adapts one achievement for a list row. Name, points and ranks are read through from the wrapped
 * achievement on each access, while Index, the row position, is fixed at construction.
 */
using Belsavio.DataModels;

namespace Belsavio.Common.Achievement
{
    public class AchievementContentModel : GeneratedCommon.Data.BindableBase
    {
        private DataModels.Achievement _achievement;
        public AchievementContentModel(DataModels.Achievement achievement, int index)
        {
            _achievement = achievement;
            Index = index;
        }
        public string Name => _achievement.Name;
        public string Point => _achievement.Point;
        public int? WeeklyRank => _achievement.GetWeeklyRank();
        public int? TotalRank => _achievement.GetTotalRank();
        public int Index { get; private set; }
    }
}
