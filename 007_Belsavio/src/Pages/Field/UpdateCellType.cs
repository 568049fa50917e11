/*
 * Kinds of cell update: add, remove, update, field boss events, teleports in and out, and show or
 * hide.
 */
namespace Belsavio.Pages.Field
{
    public enum UpdateCellType
    {
        Add,
        Remove,
        Update,
        
        FieldBossDead,
        FieldBossLeave,
        
        TeleportIn,
        TeleportOut,
        
        FieldBossAwakening,
        FieldBossSummoning,
        
        FieldBossAppearingTimeAttackTarget,
        FieldBossReplacingTimeAttackTarget,
        
        ForceTeleportOut,

        Show,
        Teleport,
        Hide,
    }
}
