/*
 * Lists alliances from the bound AllianceRecommendationPageModel in three modes: recommended,
 * applied and searched. The mode buttons and the search button call into the model, and changes to
 * Recommends reach the list through SourcePropertyChanged. Row results arrive through the list
 * view. Showing a profile, or a join that ends in membership, completes a shared task the page
 * awaits, while join and cancel requests run here. The creation button is enabled only when the
 * model allows founding.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Dialog;
using GeneratedCommon.Tasks;
using I2.Loc;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// Recommended alliances, the alliances the player applied to, or a search by name, bound to an
	/// AllianceRecommendationPageModel. Each row can show the alliance, request to join or cancel the
	/// request.
	/// </summary>
	[DataContextType(typeof(AllianceRecommendationPageModel))]
	public class AllianceRecommendationView : CommonView, IDataContextType, IDialogUser
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		CommonButton _recommendedButton;

		[SerializeField]
		CommonButton _appliedButton;

		[SerializeField]
		InputField _searchInputField;

		[SerializeField]
		CommonButton _searchButton;

		[SerializeField]
		ListView _recommendListView;

		[SerializeField]
		Text _emptyText;

		[SerializeField]
		CommonButton _allianceCreationButton;

		[SerializeField]
		Text _allianceCreationText;

		[SerializeField]
		CommonButton _returnButton;

		/// <summary>
		/// Completed with the alliance id of the first profile row picked. It is created once per
		/// view, so later picks are ignored.
		/// </summary>
		TaskCompletionSource<int> _showAllianceTcs = new TaskCompletionSource<int>();

		/// <summary>
		/// Set only by JoinAllianceIterator, after a join succeeds.
		/// </summary>
		TaskCompletionSource<bool> _joinAllianceTcs = new TaskCompletionSource<bool>();

		Type IDataContextType.DataContextType => typeof(AllianceRecommendationPageModel);

		public AllianceRecommendationPageModel ViewModel => (AllianceRecommendationPageModel)DataContext;

		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = ScriptLocalization.TermDefinition.RecommendedAlliance;
			_recommendedButton.Label = ScriptLocalization.TermDefinition.RecommendedAlliance;
			_appliedButton.Label = ScriptLocalization.TermDefinition.JoinApplication;
			_searchButton.Label = ScriptLocalization.TermDefinition.Search;
			_allianceCreationButton.Label = ScriptLocalization.TermDefinition.EstablishAlliance;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			// This subscription lives for the view in Disposables. The button subscriptions in
			// OnDataInitialized are kept in DataContextDisposables instead.
			Disposables.Add(_recommendListView.SubscribeResult<RecommendationResult>(x =>
			{
				switch (x.ResultType)
				{
					case RecommendationResult.RecommendationResultType.ShowAllianceProfile:
						_showAllianceTcs.TrySetResult(x.Outline.Id);
						break;
					case RecommendationResult.RecommendationResultType.JoinRequest:
						// The join runs as a coroutine so the result dialog can be awaited after
						// the request; nothing here waits for it.
						TaskHelper.StartCoroutine(JoinAllianceIterator(x.Outline)).FireAndForget();
						break;
					case RecommendationResult.RecommendationResultType.CancelJoinRequest:
						ViewModel.CancelJoinAllianceRequestAsync(x.Outline.Id).FireAndForget();
						break;
				}
			}));
		}

		/// <summary>
		/// Called from SetData, so each bound model gets its own button subscriptions that call
		/// into that model.
		/// </summary>
		void OnDataInitialized(AllianceRecommendationPageModel data)
		{
			DataContextDisposables.Add(_recommendedButton.Click.Subscribe(_ =>
				data.LoadAllianceOutlineAsync(AllianceRecommendationModel.AllianceLoadingMode.Recommended).FireAndForget()));
			DataContextDisposables.Add(_appliedButton.Click.Subscribe(_ =>
				data.LoadAllianceOutlineAsync(AllianceRecommendationModel.AllianceLoadingMode.Applied).FireAndForget()));
			DataContextDisposables.Add(_searchButton.Click.Subscribe(_ =>
				data.SearchAllianceAsync(_searchInputField.text).FireAndForget()));
		}

		/// <summary>
		/// The join-request result dialog is shown whatever the answer; the join task completes only
		/// when the player has joined.
		/// </summary>
		IEnumerator JoinAllianceIterator(AllianceOutline outline)
		{
			var t = ViewModel.RequestJoinAllianceAsync(outline.Id);
			yield return t;

			// A null result from the request means the player was not taken in.
			var isJoined = t.Result != null;
			yield return this.GetDialogGroup().ShowJoinRequestedMessageDialog(outline, isJoined);

			if (isJoined)
			{
				_joinAllianceTcs.TrySetResult(true);
			}
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public Task AwaitClickAllianceCreationButton(CancellationToken ct)
		{
			_allianceCreationButton.Sound = SoundEffectNames.Ok;
			return _allianceCreationButton.Click.ToFirstTask(ct);
		}

		public Task<int> AwaitShowAlliance(CancellationToken ct)
		{
			// Every caller gets the same task, so the first profile pick answers them all.
			ct.Register(_showAllianceTcs);
			return _showAllianceTcs.Task;
		}

		public Task AwaitJoinAlliance(CancellationToken ct)
		{
			ct.Register(_joinAllianceTcs);
			return _joinAllianceTcs.Task;
		}

		[BindingProperty("Recommends")]
		public AllianceRecommendationContentModel[] Recommends
		{
			set
			{
				_recommendListView.DataContext = value;
				// Recommended mode never shows an empty text. For example, Applied mode with no
				// rows shows NotFoundAllianceApplyingFor, and a search with no rows shows
				// NotFoundAllianceThatSearch. A null array counts as no rows.
				if (value.EmptyIfNull().Any() || ViewModel.Mode == AllianceRecommendationModel.AllianceLoadingMode.Recommended)
				{
					_emptyText.text = string.Empty;
				}
				else
				{
					_emptyText.text = ViewModel.Mode == AllianceRecommendationModel.AllianceLoadingMode.Applied
						? ScriptLocalization.TermDefinition.NotFoundAllianceApplyingFor
						: ScriptLocalization.TermDefinition.NotFoundAllianceThatSearch;
				}
			}
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				// A null source is ignored, leaving the current list.
				return;
			}

			var newVm = source as AllianceRecommendationPageModel;
			if (newVm == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(AllianceRecommendationPageModel));
			}

			base.SetData(source);
			SetData(newVm);
		}

		private void SetData(AllianceRecommendationPageModel data)
		{
			// Below the stronghold grade that founding needs, the button is disabled and the
			// grade is shown.
			_allianceCreationButton.Interactable = data.CanCreateAlliance;
			// StrongholdGradeForAllianceCreation fills the term's format placeholder.
			_allianceCreationText.text = data.CanCreateAlliance ? string.Empty :
				string.Format(ScriptLocalization.TermDefinition.LevelNecessaryForTheAllianceEstablishment, data.StrongholdGradeForAllianceCreation);
			Recommends = data.Recommends;
			// The subscriptions come last, after the list and the creation state are shown.
			OnDataInitialized(data);
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = DataContext as AllianceRecommendationPageModel;
			if (viewModel == null)
				return;

			// Only Recommends follows changes; the creation state is set once per bound model.
			switch (e.PropertyName)
			{
				case "Recommends":
					Recommends = viewModel.Recommends;
					break;
			}
		}
	}
}
