/*
 * Adds a chat content record to the repository's changeable ChatContents inventory, passing false
 * as Add's second argument.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class ChatContentExtensions
    {
        public static void AddTo(this ChatContent content, SyncRepository repository)
        {
            var inventory = repository.GetChangeable<ChatContent>(SyncRepositoryProperties.ChatContents);
            inventory.Add(content, false);
        }
    }
}
