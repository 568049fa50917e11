/*
 * Push notification categories with explicit values from 4 to 21. Values 6, 7 and 9 are skipped
 * and nothing below 4 is assigned, so stored numbers map to members only by value, not by
 * position.
 */
namespace Belsavio.DataModels
{
    public enum PushNotificationCategoryType
    {
        Boost = 4,
        Mail = 5,
        CityBonusSneaker = 8,
        Building = 10,
        SoldierCreation = 11,
        Craft = 12,
        Collect = 13,
        Scout = 14,
        AttackToPlayer = 15,
        RallyAttackToPlayer = 16,
        RallyAttackToAllianceMembers = 17,
        Reinforcement = 18,
        RallyAttackPromotion = 19,
        RankingEvent = 20,
        Administration = 21,
    }
}
