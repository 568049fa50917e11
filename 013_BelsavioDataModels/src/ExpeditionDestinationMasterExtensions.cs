/*
 * Provides an extension that builds an ExpeditionDestinationInfo from a destination master, a
 * synced repository and a layout position.
 */
namespace Belsavio.DataModels
{
    public static class ExpeditionDestinationMasterExtensions
    {
        public static ExpeditionDestinationInfo ToExpeditionDestinationInfo(this ExpeditionDestinationMaster expeditionDestinationMaster, SyncRepository repository, Position layout)
            => new ExpeditionDestinationInfo(repository, expeditionDestinationMaster, layout);
    }
}
