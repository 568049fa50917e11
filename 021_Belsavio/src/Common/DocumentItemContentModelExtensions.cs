/*
 * Converts document data items into per-kind content models. ToContentModels maps each item
 * through the private ToContentModel, which switches on the item's Discriminator and casts the
 * item to the matching subtype before building its model. Only the collaboration URL button, the
 * open-URL-and-increment-counter button and the invitation URL button models receive the
 * GameModel, because they call into the game later. Every other kind copies its fields from the
 * item alone.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Common
{
    public static class DocumentItemContentModelExtensions
    {
        /// <summary>
        /// Each cast relies on Discriminator agreeing with the item's runtime type; a mismatch
        /// throws InvalidCastException, and a null item throws NullReferenceException when
        /// Discriminator is read.
        /// </summary>
        private static IDocumentItemContentModel ToContentModel(this DocumentItem item, GameModel game)
        {
            switch (item.Discriminator)
            {
                case DocumentItemType.Text:
                    return new DocumentItemTextContentModel((DocumentItemText)item);
                case DocumentItemType.Banner:
                    return new DocumentItemBannerContentModel((DocumentItemBanner)item);
                case DocumentItemType.PageButton:
                    return new DocumentItemPageButtonContentModel((DocumentItemPageButton)item);
                case DocumentItemType.Header:
                    return new DocumentItemHeaderContentModel((DocumentItemHeader)item);
                case DocumentItemType.HelpButton:
                    return new DocumentItemHelpButtonContentModel((DocumentItemHelpButton)item);
                case DocumentItemType.OpenUrlButton:
                    return new DocumentItemOpenUrlButtonContentModel((DocumentItemOpenUrlButton)item);
                case DocumentItemType.OpenCollaborationUrlButton:
                    return new DocumentItemOpenCollaborationUrlButtonContentModel(game, (DocumentItemOpenCollaborationUrlButton)item);
                case DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton:
                    return new DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel(game, (DocumentItemOpenUrlAndIncrementCollaborationCounterButton)item);
                case DocumentItemType.CollaborationCounter:
                    return new DocumentItemCollaborationCounterContentModel((DocumentItemCollaborationCounter)item);
                case DocumentItemType.OpenInvitationUrlButton:
                    return new DocumentItemOpenInvitationUrlButtonContentModel(game, (DocumentItemOpenInvitationUrlButton) item);
                case DocumentItemType.ShowValiantSkuGroups:
                    return new DocumentItemShowValiantSkuGroupsContentModel((DocumentItemShowValiantSkuGroups) item);
                case DocumentItemType.ShowRecommendSkuGroupDialog:
                    return new DocumentItemShowRecommendSkuGroupDialogContentModel(
                        (DocumentItemShowRecommendSkuGroupDialog) item);
                case DocumentItemType.ShowRankingEventDetailButton:
                    return new DocumentItemShowRankingEventDetailButtonContentModel(
                        (DocumentItemShowRankingEventDetailButton)item);
                case DocumentItemType.CollaborationCodeInput:
                    return new DocumentItemCollaborationCodeInputContentModel(
                        (DocumentItemCollaborationCodeInput)item);
                // Unknown discriminators yield null rather than throwing, so the sequence from
                // ToContentModels can contain null entries that callers must skip.
                default:
                    return null;
            }
        }

        public static IEnumerable<IDocumentItemContentModel> ToContentModels(this IEnumerable<DocumentItem> items, GameModel game)
        {
            // Select is deferred: nothing is converted until the result is enumerated, and each
            // enumeration constructs fresh model instances from the items and the game at that
            // moment.
            return items.Select(x => x.ToContentModel(game));
        }
    }
}
