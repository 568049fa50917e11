/*
 * Holds the serialized Unity references that one ranking reward row fills: a header text for the
 * rank range and a list view for reward plans.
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
	public partial class EventDetailRankingRewardChildContent
	{
		[SerializeField]
		Text _headerText;
		[SerializeField]
		ListView _contentListView;
	}
}
