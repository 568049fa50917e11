/*
 * Holds the portable account most recently passed to Register and, on each registration, marks the
 * account as registered in the shared sync difference buffer.
 */
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    internal class AccountManager
    {
        private readonly SyncDifferenceBuffer _syncDifferenceBuffer;

        public PortableAccount PortableAccount { get; internal set; }

        public AccountManager(SyncDifferenceBuffer syncDifferenceBuffer)
        {
            _syncDifferenceBuffer = syncDifferenceBuffer;
        }

        internal void Register(PortableAccount account)
        {
            PortableAccount = account;
            // Without this flag, the sync difference buffer would not record the registration.
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.IsPortableAccountRegistered, true);
        }
    }
}
