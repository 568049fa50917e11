using System;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// One board message for the detail dialog, read from the item when the dialog opens.
	/// </summary>
	public class AllianceBoardItemDetailDialogModel
	{
		public AllianceBoardItemDetailDialogModel(AllianceBoardItem item)
		{
			Subject = item.Subject;
			Body = item.Body;
			LastUpdatedDate = item.LastUpdatedDate;
			User = item.User;
			// The writer's effective title is the one position a user holds; none gives an empty
			// list.
			var title = item.User.EffectiveTitleMaster;
			Positions = new[] { title }.Where(x => x != null)
				.Select(x => new AllianceBoardItemDetailPositionContentModel(x))
				.ToArray();
		}

		public string Subject { get; private set; }

		public string Body { get; private set; }

		public DateTimeOffset LastUpdatedDate { get; private set; }

		public UserOutline User { get; private set; }

		public AllianceBoardItemDetailPositionContentModel[] Positions { get; private set; }
	}
}
