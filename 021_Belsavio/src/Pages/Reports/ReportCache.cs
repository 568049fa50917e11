/*
 * Holds one box's reports keyed by the numeric part of their ReportId, and changes the flags of
 * cached reports in place.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	internal class ReportCache
	{
		private Dictionary<int, Report> _reports = new Dictionary<int, Report>();
		public ReportCache()
		{
		}

		public Dictionary<int, Report> Reports
		{
			get { return _reports; }
		}

		public void Add(IEnumerable<Report> reports)
		{
			foreach (var report in reports)
			{
				// Indexer assignment, so a report whose Id is already cached replaces it, and the
				// last one in the input wins.
				_reports[report.ReportId.Id] = report;
			}
		}

		public Report GetOrDefault(ReportId reportId)
		{
			Report result;
			// Leaves the type's default in result when the id is absent.
			Reports.TryGetValue(reportId.Id, out result);
			return result;
		}

		public bool Contains(ReportId reportId)
		{
			return Reports.ContainsKey(reportId.Id);
		}

		public bool Remove(ReportId reportId)
		{
			return Reports.Remove(reportId.Id);
		}

		/// <summary>
		/// Replied, Protect and Read do nothing when the id is not cached.
		/// </summary>
		public void Replied(ReportId reportId)
		{
			Report report;
			if (Reports.TryGetValue(reportId.Id, out report))
			{
				report.IsReplied = true;
			}
		}
		public void Protect(ReportId reportId, bool isProtect)
		{
			Report report;
			if (Reports.TryGetValue(reportId.Id, out report))
			{
				report.IsProtected = isProtect;
			}
		}

		public void Read(ReportId reportId)
		{
			Report report;
			if (Reports.TryGetValue(reportId.Id, out report))
			{
				report.IsRead = true;
			}
		}
	}
}
