/*
 * Two results, Receive and ReceiveAll, with Receive as the default value 0.
 */
namespace Belsavio.Pages.Alliance.Progress
{
    public enum ReadyResult
    {
        Receive,
        ReceiveAll,
    }
}
