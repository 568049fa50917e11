/*
 * Splits the report cache by box type: each ReportId is routed by its Type to one of four
 * ReportCache instances. Those key only by the numeric Id, so equal numbers in different boxes do
 * not collide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public class ReportCacheDictionary
	{
		private Dictionary<ReportboxType, ReportCache> _reportCacheDictionary = new Dictionary<ReportboxType, ReportCache>();

		public ReportCacheDictionary()
		{
			// Only these four types exist as keys; GetReportCache throws KeyNotFoundException for
			// any other ReportboxType value.
			_reportCacheDictionary[ReportboxType.Report] = new ReportCache();
			_reportCacheDictionary[ReportboxType.ReceivedMail] = new ReportCache();
			_reportCacheDictionary[ReportboxType.SentMail] = new ReportCache();
			_reportCacheDictionary[ReportboxType.Notice] = new ReportCache();
		}

		private ReportCache GetReportCache(ReportId reportId)
		{
			return GetReportCache(reportId.Type);
		}

		private ReportCache GetReportCache(ReportboxType type)
		{
			return _reportCacheDictionary[type];
		}

		public Report GetReportOrDefault(ReportId reportId)
		{
			return GetReportCache(reportId).GetOrDefault(reportId);
		}

		public void AddCache(IEnumerable<Report> reports)
		{
			// Grouping by type lets each cache take its batch in one Add call; an empty input adds
			// nothing.
			foreach (var reportGroup in reports.GroupBy(x => x.ReportId.Type))
			{
				GetReportCache(reportGroup.Key).Add(reportGroup);
			}
		}

		public bool Contains(ReportId reportId)
		{
			return GetReportCache(reportId).Contains(reportId);
		}

		public void DeleteCache(ReportId reportId)
		{
			GetReportCache(reportId).Remove(reportId);
		}

		public void Replied(ReportId reportId)
		{
			GetReportCache(reportId).Replied(reportId);
		}

		public void Protect(IEnumerable<ReportId> reportIds, bool isProtect)
		{
			// Each id is routed on its own, so one list may mix ids from different boxes.
			foreach (var reportId in reportIds)
			{
				GetReportCache(reportId).Protect(reportId, isProtect);
			}
		}

		public void Read(IEnumerable<ReportId> reportIds)
		{
			foreach (var reportId in reportIds)
			{
				GetReportCache(reportId).Read(reportId);
			}
		}
	}
}
