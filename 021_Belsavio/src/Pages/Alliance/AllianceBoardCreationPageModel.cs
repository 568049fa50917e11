/*
 * Backs the alliance board editor, which both creates new posts and edits an existing one. Each
 * mode check reads the group model's currently selected board item: none selected means create,
 * otherwise edit. SendAsync, Title, IsNew and the Default values all use that same check, and
 * Capacity records the board's used and maximum item counts.
 */
using WelneLio.Common;
using Belsavio.DataModels;
using System.Threading.Tasks;

namespace Belsavio.Pages.Alliance
{
	public class AllianceBoardCreationPageModel
	{
		public AllianceBoardCreationPageModel(AllianceGroupModel groupModel)
		{
			this.GroupModel = groupModel;
			// Both counts are ints copied in here once, so Capacity does not follow later changes
			// to the group model's cache.
			this.Capacity = new Fraction<int>(this.GroupModel.AllianceBoardItemCountCache, this.GroupModel.AllianceBoardItemMaxCount);
		}

		private AllianceGroupModel GroupModel { get; set; }

		/// <summary>
		/// Not stored: this is read from the group model on every access, so changing the selection
		/// there switches this page between create and edit.
		/// </summary>
		private AllianceBoardItem SelectedItem
		{
			get
			{
				return this.GroupModel.SelectedAllianceBoardItem;
			}
		}

		public Task SendAsync(string subject, string body, bool isImportant)
		{
			if (this.SelectedItem == null)
			{
				return this.GroupModel.AddAllianceBoardItemAsync(subject, body, isImportant);
			}
			// An update keeps the selected item's Id and sends the new subject, body and
			// importance.
			return this.GroupModel.UpdateAllianceBoardItemAsync(this.SelectedItem.Id, subject, body, isImportant);
		}

		public string Title
		{
			get
			{
				string message;
				if (this.SelectedItem == null)
				{
					message = I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPageModel.Create;
				}
				else
				{
					message = I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPageModel.Edit;
				}
				return string.Format(I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPageModel.MessageFormat, message);
			}
		}

		public string DefaultSubject
		{
			get
			{
				AllianceBoardItem selectedItem = this.SelectedItem;
				return selectedItem != null ? selectedItem.Subject : string.Empty;
			}
		}

		public string DefaultBody
		{
			get
			{
				AllianceBoardItem selectedItem = this.SelectedItem;
				return selectedItem != null ? selectedItem.Body : string.Empty;
			}
		}

		public bool DefaultImportant
		{
			get
			{
				AllianceBoardItem selectedItem = this.SelectedItem;
				return selectedItem != null && selectedItem.IsImportant;
			}
		}

		public bool IsNew
		{
			get
			{
				return this.SelectedItem == null;
			}
		}

		public Fraction<int> Capacity;
	}
}
