/*
 * Integer codes for the four visible states of the colosseum ranking event progress view.
 */
namespace Belsavio.Pages.ColosseumRankingEvent.Progress
{
    class ColosseumRankingEventVisibleState
    {
        public const int Close = 0;
        public const int GetOutline = 1;
        public const int FirstProgress = 2;
        public const int UpdateProgress = 3;
    }
}
