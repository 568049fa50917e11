/*
 * Keeps the UserForAlliance wrapper next to the inner User that the base row uses, so the
 * selection view model can pass full alliance member data back to the member dialog.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionForAllianceMemberContentModel : ReportMailAddressSelectionContentModel
	{
		public ReportMailAddressSelectionForAllianceMemberContentModel(UserForAlliance user, bool canDelete = true)
			: base(user.User, canDelete)
		{
			UserForAlliance = user;
		}

		public UserForAlliance UserForAlliance { get; private set; }
	}
}
