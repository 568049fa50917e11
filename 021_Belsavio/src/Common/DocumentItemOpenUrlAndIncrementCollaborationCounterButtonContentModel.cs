/*
 * Content model for a button that opens a platform-specific URL and bumps a collaboration counter.
 * The constructor picks the URL entry matching the running client platform.
 * IncrementCollaborationCounter sends the stored collaboration master id through the game's
 * announcement model without a cancellation token.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel : IDocumentItemContentModel
    {
        private GameModel _game;
        private int _masterId;

        public DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel(GameModel game, DocumentItemOpenUrlAndIncrementCollaborationCounterButton item)
        {
            _game = game;
            _masterId = item.CollaborationMasterId;

            var platformUrlItem = item.Items.FirstOrDefault(x => x.ClientPlatform == game.AppInfo.ClientPlatform);

            // When no entry matches the client platform, Url stays null; with several matches,
            // FirstOrDefault keeps the first.
            if (platformUrlItem != null)
                Url = platformUrlItem.Url;

            Label = item.Label;
        }

        public string Url
        {
            get;
            private set;
        }

        public string Label
        {
            get; private set;
        }

        public Task IncrementCollaborationCounter()
        {
            return _game.Announcement.IncrementCollaborationCounterAsync(_masterId, CancellationToken.None);
        }
    }
}
