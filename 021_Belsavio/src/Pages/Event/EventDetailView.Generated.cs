/*
 * Holds the serialized references of the event detail page: a selector listing the content
 * sections and the return button.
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

namespace Belsavio.Pages.Event
{
	public partial class EventDetailView
	{
		[SerializeField]
		Selector _contentListView;
		[SerializeField]
		CommonButton _returnButton;
	}
}
