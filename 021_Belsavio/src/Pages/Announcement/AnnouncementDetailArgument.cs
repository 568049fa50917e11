/*
 * Turns announcement document items into content models for a detail page. ToContentModels maps
 * each DocumentItem through ToContentModel, which switches on the item's Discriminator, casts the
 * item to the matching DocumentItem subtype and wraps it in one of the content model classes here.
 * Most models copy fields from their item at construction. The invitation and
 * collaboration-counter button models also keep the AnnouncementGroupModel and forward their
 * actions to it. A discriminator with no case produces a null entry; it is not skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Announcement
{
	public class AnnouncementDetailBannerContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailBannerContentModel(DocumentItemBanner item)
		{
			this.ImageId = item.ImageId;
		}
		public int ImageId { get; private set; }
	}

	public class AnnouncementDetailCollaborationCounterContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailCollaborationCounterContentModel(DocumentItemCollaborationCounter item)
		{
			this.Title = item.Title;
			this.Count = item.Count;
		}
		public string Title { get; private set; }
		public int Count { get; private set; }
	}

	public class AnnouncementDetailHeaderContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailHeaderContentModel(DocumentItemHeader item)
		{
			this.Text = item.Text;
		}
		public string Text { get; private set; }
	}

	public class AnnouncementDetailHelpButtonContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailHelpButtonContentModel(DocumentItemHelpButton item)
		{
			this.HelpId = item.HelpId;
			this.Label = item.Label;
		}
		public int HelpId { get; private set; }
		public string Label { get; private set; }
	}

	public class AnnouncementDetailOpenCollaborationUrlButtonContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailOpenCollaborationUrlButtonContentModel(
			DocumentItemOpenCollaborationUrlButton item
		)
		{
			this.Url = item.Url;
			// IsAchieved reads Url, so Url must be assigned on the line above first. With a
			// non-empty Url the normal Label is used. With no Url, NoncompletionLabel is used,
			// unless it is null or empty, in which case Label is the fallback.
			this.Label = this.IsAchieved || string.IsNullOrEmpty(item.NoncompletionLabel) ? item.Label : item.NoncompletionLabel;
			this.NoncompletionMessage = item.NoncompletionMessage;
		}
		public string Url { get; private set; }
		public string Label { get; private set; }
		/// <summary>
		/// Achieved only means the item carried a non-empty Url; a null or empty Url counts as not
		/// achieved.
		/// </summary>
		public bool IsAchieved { get { return !string.IsNullOrEmpty(this.Url); } }
		public string NoncompletionMessage { get; private set; }
	}

	public class AnnouncementDetailOpenInvitationUrlButtonContentModel : IAnnouncementDetailContentModel
	{
		/// <summary>
		/// Group model kept so that GetInvitationInfoAsync fetches invitation info when it is
		/// called, not at construction.
		/// </summary>
		private AnnouncementGroupModel _model;

		public AnnouncementDetailOpenInvitationUrlButtonContentModel(
			AnnouncementGroupModel groupModel,
			DocumentItemOpenInvitationUrlButton item
		)
		{
			this._model = groupModel;
			this.Label = item.Label;
		}

		public string Label { get; private set; }
		public Task<InvitationInfo> GetInvitationInfoAsync()
		{
			return this._model.GetInvitationInfoAsync();
		}
	}

	public class AnnouncementDetailOpenUrlAndIncrementCollaborationCounterButtonContentModel : IAnnouncementDetailContentModel
	{
		private AnnouncementGroupModel _model;
		/// <summary>
		/// Collaboration master id passed to the group model when IncrementCollaborationCounter
		/// runs.
		/// </summary>
		private int _masterId;

		public AnnouncementDetailOpenUrlAndIncrementCollaborationCounterButtonContentModel(
			AnnouncementGroupModel groupModel,
			DocumentItemOpenUrlAndIncrementCollaborationCounterButton item
		)
		{
			this._model = groupModel;
			this._masterId = item.CollaborationMasterId;
			// Takes the first URL entry whose ClientPlatform equals the group model's
			// ClientPlatformType; if none matches, Url stays null.
			var url = item.Items.FirstOrDefault(x => x.ClientPlatform == groupModel.ClientPlatformType);
			if (url != null)
			{
				this.Url = url.Url;
			}
			this.Label = item.Label;
		}
		public string Url { get; private set; }
		public string Label { get; private set; }
		public Task IncrementCollaborationCounter()
		{
			// Passes CancellationToken.None, so the increment cannot be cancelled through this
			// method; the returned task is the group model's own.
			return this._model.IncrementCollaborationCounterAsync(this._masterId, System.Threading.CancellationToken.None);
		}
	}

	public class AnnouncementDetailOpenUrlButtonContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailOpenUrlButtonContentModel(
			DocumentItemOpenUrlButton item
		)
		{
			this.Url = item.Url;
			this.Label = item.Label;
		}
		public string Url { get; private set; }
		public string Label { get; private set; }
	}

	public class AnnouncementDetailPageButtonContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailPageButtonContentModel(DocumentItemPageButton item)
		{
			this.PageGroupName = item.PageGroupName;
			this.Label = item.Label;
		}
		public string PageGroupName { get; private set; }
		public string Label { get; private set; }
	}

	public class AnnouncementDetailTextContentModel : IAnnouncementDetailContentModel
	{
		public AnnouncementDetailTextContentModel(DocumentItemText item)
		{
			this.Text = item.Text;
		}
		public string Text { get; private set; }
	}

	public static class AnnouncementDetailContentModelExtensions
	{
		/// <summary>
		/// Each case casts the item to the subtype its discriminator names, so an item whose
		/// runtime type does not match throws InvalidCastException.
		/// </summary>
		private static IAnnouncementDetailContentModel ToContentModel(this DocumentItem item, AnnouncementGroupModel groupModel)
		{
			switch (item.Discriminator)
			{
				case DocumentItemType.Text: return new AnnouncementDetailTextContentModel((DocumentItemText)item);
				case DocumentItemType.Banner: return new AnnouncementDetailBannerContentModel((DocumentItemBanner)item);
				case DocumentItemType.PageButton: return new AnnouncementDetailPageButtonContentModel((DocumentItemPageButton)item);
				case DocumentItemType.Header: return new AnnouncementDetailHeaderContentModel((DocumentItemHeader)item);
				case DocumentItemType.HelpButton: return new AnnouncementDetailHelpButtonContentModel((DocumentItemHelpButton)item);
				case DocumentItemType.OpenUrlButton: return new AnnouncementDetailOpenUrlButtonContentModel((DocumentItemOpenUrlButton)item);
				case DocumentItemType.OpenCollaborationUrlButton: return new AnnouncementDetailOpenCollaborationUrlButtonContentModel((DocumentItemOpenCollaborationUrlButton)item);
				case DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton: return new AnnouncementDetailOpenUrlAndIncrementCollaborationCounterButtonContentModel(groupModel, (DocumentItemOpenUrlAndIncrementCollaborationCounterButton)item);
				case DocumentItemType.CollaborationCounter: return new AnnouncementDetailCollaborationCounterContentModel((DocumentItemCollaborationCounter)item);
				case DocumentItemType.OpenInvitationUrlButton: return new AnnouncementDetailOpenInvitationUrlButtonContentModel(groupModel, (DocumentItemOpenInvitationUrlButton)item);
				// Any other discriminator yields null, so consumers of ToContentModels must
				// tolerate null elements.
				default: return null;
			}
		}

		public static IEnumerable<IAnnouncementDetailContentModel> ToContentModels(this IEnumerable<DocumentItem> items, AnnouncementGroupModel groupModel)
		{
			// Select is deferred: the models are built when the result is enumerated, and each
			// enumeration builds new instances.
			return items.Select(x => x.ToContentModel(groupModel));
		}
	}
}
