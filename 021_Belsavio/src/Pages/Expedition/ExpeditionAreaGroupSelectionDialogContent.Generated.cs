/*
 * Holds the serialized banner image, name text and count text of one row in the expedition area
 * group selection list.
 */
using UnityEngine;
using UnityEngine.UI;
using UIScrollView = UnityEngine.UI.ScrollRect;
using I2.Loc;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System.Reactive;
using System.Reactive.Linq;
#pragma warning disable 169, 649

namespace Belsavio.Pages.Expedition
{
	public partial class ExpeditionAreaGroupSelectionDialogContent
	{
		[SerializeField]
		RawImage _bannerImage;
		[SerializeField]
		Text _nameText;
		[SerializeField]
		Text _countText;
	}
}
