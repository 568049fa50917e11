/*
 * Integer codes for visibility states of the gift acquisition display: Close, Start, Open, Next
 * and OpenAll.
 */
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Alliance.Progress
{
    class AllianceGiftAcquisitionVisibleState
    {
        public const int
            Close = 0,
            Start = 1,
            Open = 2,
            Next = 3,
            OpenAll = 4;
    }
}
