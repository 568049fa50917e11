/*
 * Why a field object selection was cancelled: another tap or a position change.
 */
namespace Belsavio.Models.FieldObjectSelection
{
    public enum CancelReason
    {
        OtherTapped,
        PositionChanged,
    }
}
