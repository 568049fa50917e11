/*
 * Extension that wraps a redraw recipe and a SyncRepository in a RedrawInstanceAbilityInfo in one
 * call.
 */
using WelneLio.DataModels;

namespace Belsavio.DataModels
{
    public static class InstanceAbilityRedrawRecipeMasterExtensions
    {
        public static RedrawInstanceAbilityInfo ToRedrawInstanceAbilityInfo(
            this InstanceAbilityRedrawRecipeMaster recipeMaster,
                        SyncRepository repository) => new RedrawInstanceAbilityInfo(repository, recipeMaster);
    }
}
