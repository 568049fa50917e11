/*
 * Content model for a collaboration URL button whose label depends on whether a URL is present.
 * The constructor copies the item's fields and picks the label. GetServerMaintenanceConfirmedAsync
 * later checks the player's world against the server's world list before opening the URL.
 */
using System;
using System.Linq;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemOpenCollaborationUrlButtonContentModel : IDocumentItemContentModel
    {
        private GameModel _game;

        public DocumentItemOpenCollaborationUrlButtonContentModel(GameModel game, DocumentItemOpenCollaborationUrlButton item)
        {
            _game = game;
            Url = item.Url;
            // IsAchieved reads Url, so Url must be assigned first. Example: an empty Url with
            // NoncompletionLabel "Locked" gives "Locked"; a non-empty Url, or an empty
            // NoncompletionLabel, gives item.Label.
            Label = IsAchieved || String.IsNullOrEmpty(item.NoncompletionLabel) ? item.Label : item.NoncompletionLabel;
            NoncompletionMessage = item.NoncompletionMessage;
        }

        public string Url
        {
            get; private set;
        }

        public string Label
        {
            get; private set;
        }

        public bool IsAchieved {
            get { return !string.IsNullOrEmpty(Url); }
        }

        public string NoncompletionMessage { get; private set; }

        /// <summary>
        /// Asks the server for the worlds and answers whether the player's world is in maintenance; when it is
        /// not, opens the collaboration's URL.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> GetServerMaintenanceConfirmedAsync()
        {
            var worldId = _game.Repository.World.Item.Id;
            // If the list has no entry with the player's world id, this counts as not in
            // maintenance and the URL is opened.
            var isMaintenance = (await _game.Field.GetWorldAsync(System.Threading.CancellationToken.None)).Any(x => x.Id == worldId && x.IsMaintenance);
            if (!isMaintenance) UnityEngine.Application.OpenURL(Url);
            return isMaintenance;
        }
    }
}
