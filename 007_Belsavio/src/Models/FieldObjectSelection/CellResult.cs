/*
 * Outcome of a cell action; None is the zero default, the other three are teleport kinds.
 */
namespace Belsavio.Models.FieldObjectSelection;

public enum CellResult
{
    None,
    Teleported,
    WorldTeleported,
    BeganColosseumTeleport
}
