/*
 * Shows one of two alliance mission lists, today's missions or the history, as the bound view
 * model's IsMissionView chooses. SetData hides the list of the other mode, and the history button
 * too, then hands both arrays to their list views. Later property changes replace just the arrays.
 * A single empty-text line serves whichever list is visible.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// Today's alliance missions or their history, as the bound AllianceMissionViewModel holds.
	/// </summary>
	[DataContextType(typeof(AllianceMissionViewModel))]
	public class AllianceMissionView : CommonView, IDataContextType
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		ListView _missionListView;

		[SerializeField]
		ListView _missionHistoryListView;

		[SerializeField]
		Text _emptyText;

		[SerializeField]
		CommonButton _missionHistoryButton;

		[SerializeField]
		CommonButton _returnButton;

		/// <summary>
		/// Created once with the view and never replaced, so only the first bound view model
		/// completes it.
		/// </summary>
		TaskCompletionSource<object> _missionContentsInitializedTcs = new TaskCompletionSource<object>();

		Type IDataContextType.DataContextType => typeof(AllianceMissionViewModel);

		public AllianceMissionViewModel ViewModel => (AllianceMissionViewModel)DataContext;

		/// <summary>
		/// Completes once a view model's lists have been handed to the list views.
		/// </summary>
		public Task AwaitMissionContentsInitialized => _missionContentsInitializedTcs.Task;

		protected override void OnInitialized(CancellationToken ct)
		{
			_missionHistoryButton.Label = ScriptLocalization.TermDefinition_AllianceMissionView.AllianceMissionHistory;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		public Task AwaitMissionHistorySelect(CancellationToken ct)
		{
			// The sound is assigned each time a caller starts waiting on the button.
			_missionHistoryButton.Sound = SoundEffectNames.Ok;
			return _missionHistoryButton.Click.ToFirstTask(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		[BindingProperty("MissionContents")]
		public AllianceMissionContentModel[] MissionContents
		{
			set
			{
				_missionListView.DataContext = value;
				// Both setters write the same empty text, so each one writes it only in its own
				// mode and leaves it alone otherwise. A null array counts as empty.
				if (ViewModel.IsMissionView)
					_emptyText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_AllianceMissionView.NoMissionAvailable;
			}
		}

		[BindingProperty("MissionHistoryContents")]
		public AllianceMissionHistoryContentModel[] MissionHistoryContents
		{
			set
			{
				_missionHistoryListView.DataContext = value;
				if (!ViewModel.IsMissionView)
					_emptyText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_AllianceMissionView.MissionHistoryIsEmpty;
			}
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				// A null source is ignored, and the view keeps its previous data.
				return;
			}

			var newVm = source as AllianceMissionViewModel;
			if (newVm == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(AllianceMissionViewModel));
			}

			base.SetData(source);
			SetData(newVm);
		}

		private void SetData(AllianceMissionViewModel data)
		{
			_titleText.text = data.Title;
			_missionListView.gameObject.SetActive(data.IsMissionView);
			_missionHistoryListView.gameObject.SetActive(!data.IsMissionView);
			_missionHistoryButton.gameObject.SetActive(data.IsMissionView);
			// The setters take the mode from ViewModel, the bound data context, not from data.
			MissionContents = data.MissionContents;
			MissionHistoryContents = data.MissionHistoryContents;
			// TrySetResult ignores every call after the first.
			_missionContentsInitializedTcs.TrySetResult(null);
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = DataContext as AllianceMissionViewModel;
			if (viewModel == null)
				return;

			// Only the two arrays follow property changes; the title and mode are applied in
			// SetData alone.
			switch (e.PropertyName)
			{
				case "MissionContents":
					MissionContents = viewModel.MissionContents;
					break;
				case "MissionHistoryContents":
					MissionHistoryContents = viewModel.MissionHistoryContents;
					break;
			}
		}
	}
}
