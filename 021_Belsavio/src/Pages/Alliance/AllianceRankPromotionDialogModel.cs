/*
 * Holds the member chosen for promotion and the current player, both captured once at
 * construction. It forwards a promotion of that member to the requested rank through the alliance
 * group model.
 */
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	public class AllianceRankPromotionDialogModel
	{
		public AllianceRankPromotionDialogModel(AllianceGroupModel model, IUser selectedUser)
		{
			this._model = model;
			this.SelectedUser = selectedUser;
			this.Player = model.Player.Item;
		}

		public Task PromoteRankAsync(int rank)
		{
			return this._model.PromoteRankAsync(this.SelectedUser.Id, rank);
		}

		public User Player { get; private set; }

		public IUser SelectedUser { get; private set; }

		private readonly AllianceGroupModel _model;
	}
}
