/*
 * Binds a ranking detail view model to Unity UI: a title, an optional collection period, the
 * player's own rank entry and a virtualized ranking list. SetData checks the source and pushes
 * each property through the same setters that SourcePropertyChanged reuses when the view model
 * later raises change notifications. AwaitReturn lets a caller wait on the back button.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Rankings
{
	[DataContextType(typeof(RankingDetailViewModel))]
	public class RankingDetailView : CommonView, IDataContextType
	{
		[SerializeField] private Text _titleText;
		[SerializeField] private GameObject _periodGroup;
		[SerializeField] private Text _periodHeaderText;
		[SerializeField] private Text _periodValueText;
		[SerializeField] private Text _myRankHeaderText;
		[SerializeField] private Text _myRankContentText;
		[SerializeField] private ContentControl _myRankContentControl;
		[SerializeField] private Text _rankingHeaderText;
		[SerializeField] private VirtualizingGridListView _rankingListView;
		[SerializeField] private UniformGridLayoutGroup _rankingLayoutGroup;
		[SerializeField] private CommonButton _returnButton;

		Type IDataContextType.DataContextType => typeof(RankingDetailViewModel);

		protected override void StartInternal()
		{
			// Fixed labels are filled from localization terms once at start, while data-driven
			// texts are written later by the binding setters.
			_periodHeaderText.text = ScriptLocalization.TermDefinition_RankingDetailView.DataCollectionPeriod;
			_myRankHeaderText.text = ScriptLocalization.TermDefinition_RankingDetailView.MyRank;
			_rankingHeaderText.text = ScriptLocalization.TermDefinition_Common.Ranking;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		private void OnDataInitializing(RankingDetailViewModel data)
		{
			// The period section is shown only when the view model carries a period, and the
			// list's top padding follows it: 356 with the section, 236 without.
			var hasPeriod = data.Period != null;
			_periodGroup.SetActive(hasPeriod);
			_rankingLayoutGroup.padding.top = hasPeriod ? 356 : 236;
		}

		private void OnDataInitialized(RankingDetailViewModel data)
		{
			_titleText.text = data.Title;
			_periodValueText.text = TermExtensions.Format(data.Period);
		}

		[BindingProperty(nameof(RankingDetailViewModel.Title))]
		public string Title
		{
			set
			{
				_titleText.text = value;
			}
		}

		[BindingProperty(nameof(RankingDetailViewModel.MyRankingContentModel))]
		public RankingContentModel MyRankingContentModel
		{
			set
			{
				// A null entry shows the out-of-ranking text. Otherwise the text is cleared and
				// the content control renders the entry. The control receives null as well.
				_myRankContentText.text = value == null ? ScriptLocalization.TermDefinition_Common.OutOfRanking : string.Empty;
				_myRankContentControl.DataContext = value;
			}
		}

		[BindingProperty(nameof(RankingDetailViewModel.ContentModels))]
		public RankingContentModel[] ContetModels
		{
			set
			{
				_rankingListView.DataContext = value;
			}
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			// The cancel sound is assigned each time a caller starts waiting. The button's click
			// stream is then turned into a task tied to ct.
			return _returnButton.Click.ToFirstTask(ct, false);
		}

		public RankingDetailViewModel ViewModel => (RankingDetailViewModel)DataContext;

		protected override void SetData(object source)
		{
			// Null sources are ignored. Unity's overloaded equality makes a destroyed view compare
			// equal to null, so it also returns early.
			if (source == null || this == null)
			{
				return;
			}

			var _typeSource = source as RankingDetailViewModel;
			if (_typeSource == null)
			{
				// Any other type is rejected before base.SetData runs, so the typed setters never
				// see a wrong source.
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Rankings.RankingDetailViewModel");
			}

			base.SetData(source);
			this.SetData(_typeSource);
		}

		private void SetData(RankingDetailViewModel data)
		{
			// Visibility and padding are settled first, and each bound property is applied after
			// that. OnDataInitialized then writes the title again plus the period text.
			OnDataInitializing(data);
			this.Title = data.Title;
			this.MyRankingContentModel = data.MyRankingContentModel;
			this.ContetModels = data.ContentModels;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var _source = this.DataContext as RankingDetailViewModel;
			if (_source == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var _source = this.DataContext as RankingDetailViewModel;
			if (_source == null)
			{
				return;
			}

			// Only the three notifying properties are mirrored here. Period has no notifying
			// setter in the view model, so it is read only in SetData.
			if (e.PropertyName == nameof(_source.Title))
			{
				this.Title = _source.Title;
			}
			if (e.PropertyName == nameof(_source.MyRankingContentModel))
			{
				this.MyRankingContentModel = _source.MyRankingContentModel;
			}
			if (e.PropertyName == nameof(_source.ContentModels))
			{
				this.ContetModels = _source.ContentModels;
			}
		}
	}
}
