/*
 * Content model for an invitation URL button: it keeps the item's label and holds the GameModel so
 * that GetInvitationInfoAsync can forward to the game's invitation model; nothing is cached here,
 * so each call forwards again.
 */
using System.Threading.Tasks;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemOpenInvitationUrlButtonContentModel : IDocumentItemContentModel
    {
        private GameModel _game;

        public DocumentItemOpenInvitationUrlButtonContentModel(GameModel game, DocumentItemOpenInvitationUrlButton item)
        {
            _game = game;
            Label = item.Label;
        }

        public string Label
        {
            get; private set;
        }

        public Task<InvitationInfo> GetInvitationInfoAsync()
        {
            return _game.Invitation.GetInvitationInfoAsync();
        }
    }
}
