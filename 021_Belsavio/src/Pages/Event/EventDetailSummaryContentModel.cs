/*
 * Builds the summary panel's data from an event detail. It keeps the detail and the announcement
 * flag and exposes the outline's record. It also pairs each required point with its progress
 * position as a marker model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using ToggleModel = System.Tuple<string, System.IDisposable>;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Event
{
	public partial class EventDetailSummaryContentModel : EventDetailContentModelBase
	{
		public EventDetailSummaryContentModel(IRankingEventDetail detail, bool isAnnouncementMode)
		{
			Detail = detail;
			var requiredPoints = detail.Outline.RequiredPoints;
			var progressValue = detail.Outline.RequiredProgressValue.ToArray();
			if (requiredPoints != null)
			{
				// Markers stay null when RequiredPoints is null; otherwise ToArray runs the lazy
				// iterator at once.
				EventPointMarkerContentModels = ToContentModels(requiredPoints, progressValue).ToArray();
			}
			IsAnnouncementMode = isAnnouncementMode;
		}
		public IRankingEventDetail Detail { get; private set; }

		public EventPointMarkerViewModel[] EventPointMarkerContentModels { get; private set; }

		public RankingEventRankRecord Record
		{
			get
			{
				return Detail.Outline.Record;
			}
		}
		/// <summary>
		/// 次回告知表示モードかどうか.
		/// </summary>
		public bool IsAnnouncementMode { get; private set; }

		public IEnumerable<EventPointMarkerViewModel> ToContentModels(long[] values, float[] progressValues)
		{
			for (var i = 0; i < values.Length; i++)
			{
				var v = values[i];
				// progressValues must be at least as long as values. For example, point 5000 with
				// progress 0.5 becomes a marker with Point 5000 and ProgressValue 0.5.
				var pv = progressValues[i];
				yield return new EventPointMarkerViewModel((long?)v, pv);
			}
		}
	}
}
