/*
 * Adds IsPlayers to battle jobs: true only when the job's user has the Self relationship.
 */
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 戦闘ジョブの拡張
    /// </summary>
    public static class BattleJobExtensions
    {
        /// <summary>
        /// 城主が出撃したジョブか
        /// </summary>
        public static bool IsPlayers(this IBattleJob job)
        {
            return job.User.Relationship == UserRelationship.Self;
        }
    }
}
