/*
 * Actions offered in a field detail, most with explicit values; no member uses 1.
 */
namespace Belsavio.Pages.Field
{
    public enum FieldDetailAction
    {
        Attack = 0,
        GoBack = 2,
        Reinforcement = 3,
        Scout = 4,
        Collection = 5,
        Transport = 6,
        AllianceAttack = 7,
        Reward = 8,
        City = 9,
        Barrier = 10,
        CrystalCastle = 11,
        Prison = 12,
        TeleportRandom = 13,
        Colosseum = 14,
        Teleport = 15,
        WarTrace = 16,
        FieldBossSummon = 17,
        AllianceAttackDetail = 18,
        DriftingFieldBossTrace = 19,
        /// <summary>
        /// Numbered implicitly from the member before it, giving 20, 21 and 22.
        /// </summary>
        RankingAttackNpcEmpire,
        InputPosition,
        JumpToWorld,
    }
}
