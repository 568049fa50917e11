/*
 * Shows the detail of one ranking-event report, using a model that reads everything from a single
 * ReportRankingEvent. SetData(object) checks the source type and passes it to the base class. It
 * then copies every model property into the matching setter, and each setter writes straight into
 * a Unity UI control. SourcePropertyChanged later refreshes one setter when the model names a
 * changed property. OnDataInitialized runs last, so the inventory note is hidden only after both
 * reward values have been read as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Belsavio.DataModels;
using Belsavio.Pages.Event;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    /// <summary>
    /// [日基075]
    /// ⑧ ランキングイベント
    /// ③ 個人報告詳細
    /// Belsavio.Pages.Reports/ReportDetailEventContent
    /// </summary>
    [DataContextType(typeof(ReportDetailEventContentModel))]
    public class ReportDetailEventContent : CommonView, IDataContextType
    {
        /// <summary>
        /// These references are assigned in the Unity inspector. The three lists are read by fixed
        /// index, so _headerTexts needs at least four entries, and _labelTexts and _valueTexts need
        /// at least three each.
        /// </summary>
        [SerializeField]
        private Text _bodyText;
        [SerializeField]
        private Text _dateText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private List<Text> _headerTexts;
        [SerializeField]
        private List<Text> _labelTexts;
        [SerializeField]
        private List<Text> _valueTexts;
        [SerializeField]
        private Slider _pointSlider;
        [SerializeField]
        private ListView _pointMarkerListView;
        [SerializeField]
        private ListView _pointRewardListView;
        [SerializeField]
        private Text _pointRewardListText;
        [SerializeField]
        private ContentControl _rankingRewardContentControl;
        [SerializeField]
        private Text _rankingRewardContentControlText;
        [SerializeField]
        private Text _noteText;

        Type IDataContextType.DataContextType => typeof(ReportDetailEventContentModel);

        /// <summary>
        /// Sets the fixed captions. Labels 0–2 pair with value slots 0–2, which LeagueName, Point
        /// and Rank fill in that order.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _headerTexts[0].text = "イベント期間";
            _headerTexts[1].text = "イベント情報";
            _headerTexts[2].text = "獲得ポイント報酬";
            _headerTexts[3].text = "獲得ランキング報酬";
            _labelTexts[0].text = "参加リーグ";
            _labelTexts[1].text = "最終ポイント";
            _labelTexts[2].text = "ランキング順位";
            _noteText.text = $"報酬はアイテムインベントリに振り込まれています";
        }

        /// <summary>
        /// Hides the note only when there are no point rewards (a null array counts as none) and
        /// there is no ranking reward. Nothing in this class turns the note back on, so once hidden
        /// it stays hidden for this view.
        /// </summary>
        void OnDataInitialized(ReportDetailEventContentModel data)
        {
            if (!data.PointRewards.EmptyIfNull().Any()
                && data.RankingReward == null)
            {
                _noteText.gameObject.SetActive(false);
            }
        }

        [BindingProperty("Outline")]
        public RankingEventOutline Outline
        {
            set
            {
                // StartDate and EndDate are read directly from value, so a null outline would
                // throw here.
                _dateText.text = $"{value.StartDate.Format()} ～ {value.EndDate.Format()}";
            }
        }

        [BindingProperty("Body")]
        public string Body
        {
            set
            {
                _bodyText.text = value;
            }
        }

        [BindingProperty("Description")]
        public string Description
        {
            set
            {
                _descriptionText.text = value;
            }
        }

        [BindingProperty("LeagueName")]
        public string LeagueName
        {
            set
            {
                _valueTexts[0].text = value;
            }
        }

        [BindingProperty("Point")]
        public int Point
        {
            set
            {
                // The total goes through ToSeparateString before the ポイント suffix is appended.
                _valueTexts[1].text = $"{value.ToSeparateString()}ポイント";
            }
        }

        [BindingProperty("Progress")]
        public float Progress
        {
            set
            {
                _pointSlider.value = value;
            }
        }

        [BindingProperty("Rank")]
        public int? Rank
        {
            set
            {
                // Rank is nullable and is passed as is, so ToRankFormat decides what shows when
                // there is no rank.
                _valueTexts[2].text = EventExtensions.ToRankFormat(value);
            }
        }

        [BindingProperty("PointMarkers")]
        public EventPointMarkerViewModel[] PointMarkers
        {
            set
            {
                _pointMarkerListView.ItemsSource = value;
            }
        }

        [BindingProperty("PointRewards")]
        public EventDetailPointRewardChildContentModel[] PointContents
        {
            set
            {
                _pointRewardListView.ItemsSource = value;
                // A null or empty array shows the "no reward" text where the list would be, and a
                // non-empty one clears that text.
                _pointRewardListText.text = value.EmptyIfNull().Any() ? string.Empty : "報酬を獲得できませんでした";
            }
        }

        [BindingProperty("RankingReward")]
        public EventDetailRankingRewardChildContentModel RankingReward
        {
            set
            {
                _rankingRewardContentControl.DataContext = value;
                // Applies the same rule to the single ranking reward: null shows the fallback
                // text, anything else clears it.
                _rankingRewardContentControlText.text = (value != null) ? string.Empty : "報酬を獲得できませんでした";
            }
        }

        /// <summary>
        /// Uses a direct cast, so a DataContext of another type throws, while a null DataContext
        /// gives null.
        /// </summary>
        public ReportDetailEventContentModel ViewModel => (ReportDetailEventContentModel)DataContext;

        protected override void SetData(object source)
        {
            // A null source leaves the current display as it is.
            if (source == null) return;
            // Unity's overloaded equality makes this true once the component has been destroyed,
            // so a late call does nothing.
            if (this == null) return;
            var data = source as ReportDetailEventContentModel;
            if (data == null)
            {
                // Any other model type is rejected with an exception rather than ignored.
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof(ReportDetailEventContentModel).FullName);
            }

            base.SetData(source);

            SetData(data);
        }

        private void SetData(ReportDetailEventContentModel data)
        {
            this.Outline = data.Outline;
            this.Body = data.Body;
            this.Description = data.Description;
            this.LeagueName = data.LeagueName;
            this.Point = data.Point;
            this.Progress = data.Progress;
            this.Rank = data.Rank;
            this.PointMarkers = data.PointMarkers;
            this.PointContents = data.PointRewards;
            this.RankingReward = data.RankingReward;
            // Runs after every setter, so the note check sees the same reward data that was just
            // displayed.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as ReportDetailEventContentModel;
            if (data == null) return;
        }

        /// <summary>
        /// Matches the changed name against this view's property names. These equal the model's
        /// names except for PointRewards, whose view property is PointContents. A change here never
        /// re-runs OnDataInitialized, so only SetData decides whether the note is visible.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as ReportDetailEventContentModel;
            if (data == null) return;

            if ((e.PropertyName == nameof(Outline)))
            {
                this.Outline = data.Outline;
            }

            if ((e.PropertyName == nameof(Body)))
            {
                this.Body = data.Body;
            }

            if ((e.PropertyName == nameof(Description)))
            {
                this.Description = data.Description;
            }

            if ((e.PropertyName == nameof(LeagueName)))
            {
                this.LeagueName = data.LeagueName;
            }

            if ((e.PropertyName == nameof(Point)))
            {
                this.Point = data.Point;
            }

            if ((e.PropertyName == nameof(Progress)))
            {
                this.Progress = data.Progress;
            }

            if ((e.PropertyName == nameof(Rank)))
            {
                this.Rank = data.Rank;
            }

            if ((e.PropertyName == nameof(PointMarkers)))
            {
                this.PointMarkers = data.PointMarkers;
            }

            // The model's name is used because the view property carrying these rewards has a
            // different name.
            if ((e.PropertyName == nameof(ReportDetailEventContentModel.PointRewards)))
            {
                this.PointContents = data.PointRewards;
            }

            if ((e.PropertyName == nameof(RankingReward)))
            {
                this.RankingReward = data.RankingReward;
            }
        }
    }

    /// <summary>
    /// Wraps one ReportRankingEvent, and every property is computed on each read. PointMarkers,
    /// PointRewards and RankingReward build new objects every time they are accessed.
    /// </summary>
    public class ReportDetailEventContentModel : IReportDetailContentModel
    {
        private ReportRankingEvent _reportEvent;

        public ReportDetailEventContentModel(ReportRankingEvent reportEvent)
        {
            _reportEvent = reportEvent;
        }

        public RankingEventOutline Outline => _reportEvent.Outline;
        public string Body => _reportEvent.Body;
        public string Description => _reportEvent.Description;
        public string LeagueName => _reportEvent.LeagueName;
        public int Point => _reportEvent.Outline.Point;
        public float Progress => _reportEvent.Outline.ProgressValue;
        public int? Rank => _reportEvent.Outline.MyRank;

        /// <summary>
        /// Pairs each required point with the progress value at the same position. Zip stops at the
        /// shorter sequence, so 3 points and 2 progress values give 2 markers.
        /// </summary>
        public EventPointMarkerViewModel[] PointMarkers => _reportEvent.Outline.RequiredPoints
                .Zip(_reportEvent.Outline.RequiredProgressValue, (point, progress) => new { point, progress })
                .Select(item => new EventPointMarkerViewModel(item.point, item.progress))
                .ToArray();
        /// <summary>
        /// Null when Progress or its PointRewards is null. Otherwise one child model is built per
        /// reward, each tagged with the outline's RecordType.
        /// </summary>
        public EventDetailPointRewardChildContentModel[] PointRewards => _reportEvent.Outline.Progress == null ? null : _reportEvent.Outline.Progress.PointRewards?.Select(x => new EventDetailPointRewardChildContentModel(x, _reportEvent.Outline.RecordType)).ToArray();
        /// <summary>
        /// Null unless both Progress and its RankingReward exist.
        /// </summary>
        public EventDetailRankingRewardChildContentModel RankingReward => _reportEvent.Outline.Progress != null && _reportEvent.Outline.Progress.RankingReward != null ? new EventDetailRankingRewardChildContentModel(_reportEvent.Outline.Progress.RankingReward) : null;
    }
}
