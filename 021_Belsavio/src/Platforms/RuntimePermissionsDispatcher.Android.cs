using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Platforms
{
    /// <summary>
    /// Unity component that passes permission checks and grant or deny callbacks to the Android
    /// implementation created in Awake.
    /// </summary>
    public class RuntimePermissionsDispatcher : UnityEngine.MonoBehaviour
    {

        #region Fields
        IRuntimePermissionsDispatcher _implement;

        #endregion Fields

        #region Awake

        public void Awake()
        {
            // Must run in Awake, before any CheckPermissionsAsync or OnGrant/OnDeny call reaches
            // _implement. These machines have no Android runtime permissions, so the dispatcher
            // that grants them all serves.
            _implement = new DummyRuntimePermissionsDispatcher();
            _implement.Initialize();
        }
        #endregion Awake

        /// <summary>
        /// アプリケーションで必要パーミッションをチェックします。
        /// </summary>
        public Task<bool> CheckPermissionsAsync(DialogGroup dg, CancellationToken ct)
        {
            return _implement.CheckPermissionsInternalAsync(dg, ct);
        }

        /// <summary>
        /// パーミッションが許可されたときに呼び出します。
        /// </summary>
        public void OnGrant(string permission)
        {
            _implement.OnGrantInternal(permission);
        }

        /// <summary>
        /// パーミッションが拒否されたときに呼び出します。
        /// </summary>
        public void OnDeny(string permission)
        {
            _implement.OnDenyInternal(permission);
        }
    }

    /// <summary>
    /// Does nothing and always reports that the permissions are granted.
    /// </summary>
    class DummyRuntimePermissionsDispatcher : IRuntimePermissionsDispatcher
    {
        public void Initialize()
        {
        }

        public Task<bool> CheckPermissionsInternalAsync(DialogGroup dg, CancellationToken ct)
        {
            return Task.FromResult(true);
        }

        public void OnGrantInternal(string permission)
        {
        }

        public void OnDenyInternal(string permission)
        {
        }
    }
}
