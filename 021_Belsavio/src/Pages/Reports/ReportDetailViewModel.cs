/*
 * View model for the report detail view. It adds the nested content model, the share rules, the
 * shared-box flag, the map position and alliance chat sending to the base class. Every value here
 * is fixed in the constructor, after the base constructor has set IsProtected and, when needed,
 * started marking the report read.
 */
using System.Reactive;
using System.Threading.Tasks;

using UnityEngine;


using WelneLio.ComponentModel;
using Belsavio.DataModels;
using ReportType = Belsavio.DataModels.ReportType;
using UniRx;
using Belsavio.Models;
using Belsavio.Controls;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailViewModel : ReportDetailViewModelBase
    {
        public ReportDetailViewModel(ReportGroupModel groupModel, Report report, ReportModel reportModel)
            : base(groupModel, report, reportModel)
        {
            // The content model is chosen from the report itself, using the ReportModel held by
            // the base.
            ContentModel = Report.ToContentModel(_model);
            IsShared = groupModel.SelectedBoxType == ViewReportboxType.SharedReport;
            
            // Only battle and field boss reports can be shared, and never from the
            // shared box.
            switch (report.Discriminator)
            {
                case ReportType.Battle:
                case ReportType.FieldBoss:
                    {
                        CanShare = IsShared == false;
                    }
                    break;

                default:
                    CanShare = false;
                    break;
            }

            // Position stays null for reports without a position, and the view then hides the
            // position button.
            var posReport = report as IPositionalReport;
            if (posReport != null)
            {
                Position = posReport.Position;
            }
        }

        public bool IsShared { get; private set; }

        public bool CanShare { get; private set; }

        /// <summary>
        /// Read from the player on every access, so a later change in alliance membership is seen.
        /// </summary>
        public bool HasAlliance => _groupModel.Player.HasAlliance;
        public IReportDetailContentModel ContentModel { get; private set; }

        public Belsavio.DataModels.GlobalPosition Position { get; private set; }

        /// <summary>
        /// Posts this report into the given chat through the group model.
        /// </summary>
        public Task SendChatMessageAsync(ChatType groupType)
        {
            return _groupModel.SendChatMessageAsync(groupType, Report);
        }
    }
}
