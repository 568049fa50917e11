/*
 * Holds one soldier row: its label, an optional count that the view shows as ??? when null, and a
 * negative flag. Index is writable so rows can be numbered after construction.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailBattleReportSoldierContentModel : IIndexedContentModel
    {                
        public ReportDetailBattleReportSoldierContentModel (string label, int? value, bool isNevative)
        {
            this.Label = label;
            this.Value = value;
            this.IsNevative = isNevative;
        }

        public string Label { get; private set; }
        public int? Value { get; private set; }

        public bool IsNevative { get; private set; }

        public int Index { get; set; }
    }
}
