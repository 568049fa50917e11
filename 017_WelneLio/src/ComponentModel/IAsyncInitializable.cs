/*
 * Contract for objects that finish setting up asynchronously, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.ComponentModel
{
    public interface IAsyncInitializable
    {
        Task InitializeAsync(CancellationToken ct);
    }
}
