/*
 * Backs the alliance icon picker. LoadAsync waits for creation info, builds one content model per
 * icon, and preselects the current alliance's icon, or the creation info's icon when there is no
 * alliance. Selection goes through SelectedIcon, which deselects the previous model when a
 * different icon is chosen and marks the new one selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
	public class AllianceSymbolSelectionPageModel
	{
		AllianceSymbolSelectionContentModel _selectedIcon;

		public AllianceSymbolSelectionPageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		AllianceGroupModel GroupModel { get; set; }

		public Task LoadAsync()
		{
			return GroupModel.CreateCreationInfoAsync().OnSuccess(() =>
			{
				var alliance = GroupModel.MyAllianceDetail.Item;
				var currentIconImageId = alliance != null ? alliance.Outline.IconImageId : GroupModel.CreationInfo.GetIconImageId();

				ToContentModels(GroupModel.CreationInfo.Icons, currentIconImageId);
			});
		}

		private void ToContentModels(IEnumerable<Icon> icons, int? currentIconImageId)
		{
			ContentModels = icons.Select(x => new AllianceSymbolSelectionContentModel(x)).ToArray();

			// Matches by image id here, while the SelectedIcon setter compares icon ids.
			var selected = currentIconImageId != null ? ContentModels.FirstOrDefault(x => x.Icon.ImageId == currentIconImageId.Value) : null;
			// Falls back to the first icon when none matches; nothing is selected if the icon
			// list is empty.
			selected = selected ?? ContentModels.FirstOrDefault();
			if (selected != null)
			{
				SelectedIcon = selected;
			}
		}

		public AllianceSymbolSelectionContentModel[] ContentModels { get; private set; }

		public AllianceSymbolSelectionContentModel SelectedIcon
		{
			get { return _selectedIcon; }
			private set
			{
				// Reselecting the same icon skips deselection so it stays marked; with icon 3
				// selected, choosing icon 5 unmarks 3 and marks 5. value must be non-null because
				// its Icon is read.
				if (_selectedIcon != null && _selectedIcon.Icon.Id != value.Icon.Id)
				{
					_selectedIcon.Select(false);
				}
				value.Select(true);
				_selectedIcon = value;
			}
		}

		internal void Select(AllianceSymbolSelectionContentModel m)
		{
			SelectedIcon = m;
		}
	}
}
