using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Platforms
{
    /// <summary>
    /// The platform's side of the runtime permission checks.
    /// </summary>
    public interface IRuntimePermissionsDispatcher
    {
        void Initialize();

        Task<bool> CheckPermissionsInternalAsync(DialogGroup dg, CancellationToken ct);

        void OnGrantInternal(string permission);

        void OnDenyInternal(string permission);
    }
}
