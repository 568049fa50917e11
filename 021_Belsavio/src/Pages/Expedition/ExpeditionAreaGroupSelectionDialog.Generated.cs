/*
 * Holds the serialized title, area group list and close button of the expedition area group
 * selection dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
#pragma warning disable 169, 649

namespace Belsavio.Pages.Expedition
{
	public partial class ExpeditionAreaGroupSelectionDialog
	{
		[SerializeField]
		Text _titleText;
		[SerializeField]
		ListView _contentListView;
		[SerializeField]
		CommonButton _closeButton;
	}
}
