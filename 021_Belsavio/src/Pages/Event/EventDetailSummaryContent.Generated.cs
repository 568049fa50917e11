/*
 * Holds the serialized references that the event summary panel fills. These are the header and
 * description texts, the league label and value, and a point group with its text, progress slider
 * and marker list. They also cover a time-attack group with count and record texts, and a rank
 * group with its texts and button.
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
	public partial class EventDetailSummaryContent
	{
		[SerializeField]
		Text _headerText;
		[SerializeField]
		Text _descriptionText;
		[SerializeField]
		Text _leagueLabelText;
		[SerializeField]
		Text _leagueValueText;
		[SerializeField]
		GameObject _pointGroup;
		[SerializeField]
		Text _pointText;
		[SerializeField]
		Slider _progressSlider;
		[SerializeField]
		ListView _pointMarkerListView;
		[SerializeField]
		GameObject _timeAttackGroup;
		[SerializeField]
		Text _timeAttackCountLabelText;
		[SerializeField]
		Text _timeAttackCountValueText;
		[SerializeField]
		Text _timeAttackRecordLabelText;
		[SerializeField]
		Text _timeAttackRecordValueText;
		[SerializeField]
		GameObject _rankGroup;
		[SerializeField]
		Text _rankLabelText;
		[SerializeField]
		Text _rankValueText;
		[SerializeField]
		CommonButton _rankButton;
	}
}
