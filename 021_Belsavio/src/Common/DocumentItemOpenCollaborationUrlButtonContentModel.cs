using System;
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    /// <summary>
    /// Display model for a button that opens a collaboration URL; an empty URL means the
    /// collaboration is not yet achieved.
    /// </summary>
    public class DocumentItemOpenCollaborationUrlButtonContentModel : IDocumentItemContentModel
    {
        public DocumentItemOpenCollaborationUrlButtonContentModel(DocumentItemOpenCollaborationUrlButton item)
        {
            Url = item.Url;
            // Reads IsAchieved, so Url must be assigned first. The label falls back to Label when
            // NoncompletionLabel is null or empty, even while not achieved.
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

        /// <summary>
        /// Derived from Url, so a null or empty URL always reads as not achieved.
        /// </summary>
        public bool IsAchieved {
            get { return !string.IsNullOrEmpty(Url); }
        }

        public string NoncompletionMessage { get; private set; }

        /// <summary>
        /// Whether the server's maintenance is confirmed. This model holds no server data, so it
        /// answers none confirmed.
        /// </summary>
        public System.Threading.Tasks.Task<bool> GetServerMaintenanceConfirmedAsync()
        {
            return System.Threading.Tasks.Task.FromResult(false);
        }
    }
}
