using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	public class AllianceAssignmentDialogModel
	{
		/// <summary>
		/// Player is read once here, as in the rank promotion dialog.
		/// </summary>
		public AllianceAssignmentDialogModel(AllianceGroupModel model, IUser selectedUser)
		{
			this._model = model;
			this.SelectedUser = selectedUser;
			this.Player = model.Player.Item;
		}

		/// <summary>
		/// A null type takes the user's post away.
		/// </summary>
		public Task AssignAsync(AllianceAssignmentType? type)
		{
			return this._model.AssignAsync(this.SelectedUser.Id, type);
		}

		public User Player { get; private set; }

		public IUser SelectedUser { get; private set; }

		private readonly AllianceGroupModel _model;
	}
}
