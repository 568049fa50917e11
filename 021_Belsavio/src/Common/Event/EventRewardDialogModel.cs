/*
 * Builds, once in its constructor, every value the reward dialog shows from a RankingEventOutline;
 * all properties have private setters and this class never changes them afterwards. The record
 * type decides which record subtype Record is cast to and what fills Point. Reward contents and
 * the note text both come from the outline's Progress and are empty when it is null.
 */
namespace Belsavio.Common.Event
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using WelneLio.Common;
	using GeneratedCommon.Data;
	
	public class EventRewardDialogModel : BindableBase
	{
		public EventRewardDialogModel(global::Belsavio.DataModels.RankingEventOutline eventOutline)
		{
			this.Title = string.Format(I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.GainedRewardFormat, eventOutline.Name);
			this.ImageId = eventOutline.ImageId;
			this.Period = new global::Belsavio.DataModels.Period(eventOutline.StartDate, eventOutline.EndDate);
			this.Progress = eventOutline.ProgressValue;
			this.RecordType = eventOutline.RecordType;
			switch (this.RecordType)
			{
				case global::Belsavio.DataModels.RankingEventRankRecordType.Point:
				{
					// The explicit cast expects Record to match RecordType; a different subtype
					// throws InvalidCastException.
					var point = (global::Belsavio.DataModels.RankingEventRankRecordPoint)(eventOutline.Record);
					// Bottom is the last RequiredPoints entry as stored, not a sorted maximum; for
					// any other record type Point keeps its default value.
					this.Point = new Fraction<System.Int64>(point.Point, eventOutline.RequiredPoints.Last());
					break;
				}
				case global::Belsavio.DataModels.RankingEventRankRecordType.TimeAttack:
				{
					var record = (global::Belsavio.DataModels.RankingEventRankRecordTimeAttack)(eventOutline.Record);
					this.Point = new Fraction<System.Int64>(record.VictoryCount, eventOutline.RequiredPoints.Last());
					break;
				}
			}
			// Pairs each required point with the progress value at the same position, giving one
			// slider marker per step.
			this.PointMarkers = eventOutline.RequiredPoints.ZipEx(eventOutline.RequiredProgressValue, (point, progress) => new { point, progress }).Select((item) => new global::Belsavio.Pages.Event.EventPointMarkerViewModel(item.point, item.progress)).ToArray();
			this.RewardContents = this.ToRewardContents(eventOutline).ToArray();
			// Only the Closed status counts as closed; it selects the final-points wording in
			// the dialog.
			this.IsClosed = eventOutline.EventStatus == global::Belsavio.DataModels.EventStatus.Closed;
			this.Note = this.GetNotes(eventOutline);
		}
		
		/// <summary>
		/// Yields the point rewards first and the ranking reward second, skipping each that is
		/// absent; a null Progress yields nothing, so RewardContents is then an empty array.
		/// </summary>
		private IEnumerable<global::Belsavio.Pages.Event.EventDetailContentModelBase> ToRewardContents(global::Belsavio.DataModels.RankingEventOutline eventOutline)
		{
			var progress = eventOutline.Progress;
			if (progress == null)
			{
				yield break;
			}
			var type = eventOutline.RecordType;
			if (progress.PointRewards.EmptyIfNull().Any())
			{
				yield return new global::Belsavio.Pages.Event.EventDetailPointRewardContentModel(progress.PointRewards, type, false);
			}
			if ((progress.RankingReward != null))
			{
				// The single ranking reward is wrapped in a one-element array.
				yield return new global::Belsavio.Pages.Event.EventDetailRankingRewardContentModel(new[] {
								progress.RankingReward,
						}, false);
			}
		}
		
		public string Title
		{
			get;
			private set;
		}
		
		public int ImageId
		{
			get;
			private set;
		}
		
		public global::Belsavio.DataModels.Period Period
		{
			get;
			private set;
		}
		
		public WelneLio.Common.Fraction<System.Int64> Point
		{
			get;
			private set;
		}
		
		public float Progress
		{
			get;
			private set;
		}
		
		public global::Belsavio.DataModels.RankingEventRankRecordType RecordType
		{
			get;
			private set;
		}
		
		public global::Belsavio.Pages.Event.EventPointMarkerViewModel[] PointMarkers
		{
			get;
			private set;
		}
		
		public global::Belsavio.Pages.Event.EventDetailContentModelBase[] RewardContents
		{
			get;
			private set;
		}
		
		public bool IsClosed
		{
			get;
			private set;
		}
		
		public string Note
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Returns an empty string when Progress is null; otherwise one line per matched point
		/// reward, an optional rank line and a closing line, joined by newlines.
		/// </summary>
		private string GetNotes(global::Belsavio.DataModels.RankingEventOutline outline)
		{
			if (outline.Progress == null)
			{
				return string.Empty;
			}
			var notes = new List<string>();
			foreach (var reward in outline.Progress.PointRewards.EmptyIfNull())
			{
				// Steps are numbered by ascending required point: with RequiredPoints 500, 100,
				// 300 a reward needing 300 sits at index 1 and is reported as step 2, and a reward
				// whose point is not listed adds no line.
				var points = outline.RequiredPoints.OrderBy((x) => x).ToList();
				var index = points.IndexOf(reward.RequiredPoint);
				if (index != -1)
				{
					notes.Add(string.Format(I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.ClearedStepOfProblemFormat, (index + 1)));
				}
			}
			// The rank line needs both a rank and a ranking reward.
			if ((outline.MyRank.HasValue == true) && (outline.Progress.RankingReward != null))
			{
				notes.Add(string.Format(I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.RankedInAtFormat, outline.MyRank.Value));
			}
			// This line is always added last, so a non-null Progress never gives an empty note.
			notes.Add(I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.RewardHasBeenSentToItem);
			return string.Join("\n", notes.ToArray());
		}
	}
}
