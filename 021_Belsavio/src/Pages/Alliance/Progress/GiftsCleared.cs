/*
 * Progress message with no data; the type itself is the signal.
 */
namespace Belsavio.Pages.Alliance.Progress
{
    public class GiftsCleared : IAllianceGiftAcquisitionProgress
    { }
}
