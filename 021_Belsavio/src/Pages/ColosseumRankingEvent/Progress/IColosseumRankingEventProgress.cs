namespace Belsavio.Pages.ColosseumRankingEvent.Progress
{
    /// <summary>
    /// A state of the colosseum ranking event's progress, sent to the progress view.
    /// </summary>
    public interface IColosseumRankingEventProgress
    {
    }
}
