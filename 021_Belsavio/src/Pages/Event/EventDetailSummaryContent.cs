/*
 * Fills the event summary panel from an EventDetailSummaryContentModel. SetData checks the type
 * and applies Detail and the point markers. It then picks the point or time-attack layout from the
 * record's kind, and last applies the announcement mode, which can hide parts already filled.
 * Static labels are localized once at start. Later Detail or marker changes raised by the model
 * are re-applied through SourcePropertyChanged. Each Detail assignment rebinds the rank button so
 * that a press forwards this view through _Click.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Event
{
	[DataContextType(typeof(EventDetailSummaryContentModel))]
	public partial class EventDetailSummaryContent : CommonView, IDataContextType
	{
		System.Type IDataContextType.DataContextType => typeof(EventDetailSummaryContentModel);

		protected override void StartInternal()
		{
			// Only fixed labels are set here; data-driven texts arrive through SetData.
			_headerText.text = ScriptLocalization.TermDefinition_EventDetailSummaryContent.EventOverview;
			_leagueLabelText.text = ScriptLocalization.TermDefinition_EventDetailSummaryContent.ParticipatingLeague;
			_timeAttackCountLabelText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.VictoryCount;
			_timeAttackRecordLabelText.text = ScriptLocalization.TermDefinition_EventDetailSummaryContent.TimeAttackRecord;
			_rankLabelText.text = ScriptLocalization.TermDefinition_Common.LeaderboardRank;
			_rankButton.Label = ScriptLocalization.TermDefinition_Common.Ranking;
		}

		void OnDataInitialized(EventDetailSummaryContentModel data)
		{
			SetType(data);
			SetAnnouncementMode(data.IsAnnouncementMode);
		}

		void SetType(EventDetailSummaryContentModel data)
		{
			// A Point record shows the slider group, and a TimeAttack record shows the count and
			// record group. Any other kind leaves both groups as they were.
			switch (data.Record.Discriminator)
			{
				case RankingEventRankRecordType.Point:
					_timeAttackGroup.SetActive(false);
					_progressSlider.value = data.Detail.Outline.ProgressValue;
					_pointGroup.SetActive(true);
					break;
				case RankingEventRankRecordType.TimeAttack:
					var r = (RankingEventRankRecordTimeAttack)data.Record;
					_pointGroup.SetActive(false);
					// The count pairs VictoryCount with the last entry of RequiredPoints. For
					// example, 3 victories with points {1, 5, 10} pass 3 and 10. Last throws if
					// RequiredPoints is empty.
					_timeAttackCountValueText.text = string.Format(ScriptLocalization.TermDefinition_EventContent.TimeAttackProgressFormat, r.VictoryCount, data.Detail.Outline.RequiredPoints.Last());
					_timeAttackRecordValueText.text = r.Format();
					_timeAttackGroup.SetActive(true);
					break;
			}
		}

		/// <summary>
		/// This method only hides; false leaves the groups as SetType and the prefab left them,
		/// which is why it must run after SetType.
		/// </summary>
		void SetAnnouncementMode(bool value)
		{
			// 次回告知表示中はタイムアタック表示、ポイント上限表示、自分のランク表示を抑止する.
			if (value)
			{
				_timeAttackGroup.gameObject.SetActive(false);
				_pointText.gameObject.SetActive(false);
				_rankGroup.gameObject.SetActive(false);
			}
		}

		private IDisposable _rankClickSubscription;

		[BindingProperty("Detail")]
		public IRankingEventDetail Detail
		{
			set
			{
				var detail = value;
				_descriptionText.text = detail.Outline.Description;
				_leagueValueText.text = detail.Outline.LeagueName;
				_pointText.text = detail.Outline.Record.Format();
				_progressSlider.value = detail.Outline.ProgressValue;
				_rankValueText.text = detail.Outline.MyRank.ToRankFormat();
				// Disposing the previous subscription stops repeated Detail assignments from
				// stacking click handlers, so one press forwards this view once.
				_rankClickSubscription?.Dispose();
				_rankClickSubscription = _rankButton.Click.Subscribe(_ => _Click.OnNext(this));
			}
		}

		[BindingProperty("EventPointMarkerContentModels")]
		public EventPointMarkerViewModel[] EventPointMarkerContentModels
		{
			set { _pointMarkerListView.DataContext = value; }
		}
		public EventDetailSummaryContentModel ViewModel => (EventDetailSummaryContentModel)this.DataContext;
		protected override void SetData(object source)
		{
			// this == null uses Unity's destroyed-object check, so data arriving for a destroyed
			// view is dropped.
			if (source == null || this == null) return;

			var viewModel = source as EventDetailSummaryContentModel;
			if (viewModel == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Event.EventDetailSummaryContentModel");
			base.SetData(source);
			SetData(viewModel);
		}
		void SetData(EventDetailSummaryContentModel data)
		{
			// Detail is applied before OnDataInitialized, so the announcement step can hide texts
			// the setter has already filled.
			this.Detail = data.Detail;
			this.EventPointMarkerContentModels = data.EventPointMarkerContentModels;
			this.OnDataInitialized(data);
		}
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var typedModel = ((AsyncFrameworkElement)this).DataContext as EventDetailSummaryContentModel;
			if (typedModel == null)
			{
				return;
			}
		}
		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var typedModel = ((AsyncFrameworkElement)this).DataContext as EventDetailSummaryContentModel;
			if (typedModel == null)
		    {
		        return;
		    }

			// Only these two names rebind here. The record layout and the announcement hiding are
			// not redone on a later change.
			if (e.PropertyName == "Detail")
			{
				this.Detail = typedModel.Detail;
			}

			if (e.PropertyName == "EventPointMarkerContentModels")
			{
			    EventPointMarkerContentModels = typedModel.EventPointMarkerContentModels;
			}

		}
	}
}
