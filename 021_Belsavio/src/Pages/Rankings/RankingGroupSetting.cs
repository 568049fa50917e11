/*
 * Identifies a field boss ranking group by world, boss and ranking type. The private constructor
 * leaves ToFieldBossRanking as the only way to create one.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Rankings
{
    public class RankingGroupSetting
    {
        private RankingGroupSetting()
        {
            
        }

        public int WorldId { get; private set; }
        public int BossId { get; private set; }
        public RankingType Type { get; private set; }

        public static RankingGroupSetting ToFieldBossRanking(int worldId, int bossId, RankingType type)
        {
            return new RankingGroupSetting {WorldId = worldId, BossId = bossId, Type = type};
        }
    }
}
