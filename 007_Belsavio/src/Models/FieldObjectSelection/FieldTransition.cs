/*
 * Next step after a field dialog closes; None is zero, so default(FieldTransition) means no
 * transition, and later members count up from one.
 */
namespace Belsavio.Models.FieldObjectSelection
{
    public enum FieldTransition
    {
        None = 0,
        March,
        City,
        Alliance,
        Reinforcement,
        Reload,
        CrystalCastle,
        Scout,
        RandomTeleport,
        RallyPromotion,
        ColosseumTeleport,
        Teleported,
        WorldTeleported,
        BeganColosseumTeleport,
        AllianceAttackDetail,
        StartSoloRts,
        ProcessJumpingToWorldUsingTeleportItem,
    }
}
