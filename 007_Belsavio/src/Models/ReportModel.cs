/*
 * Exposes report, mail and battle-report operations by forwarding each call to the report API
 * taken from the parent model, and keeps no state of its own. Most methods return the API task
 * unchanged. The standby-soldier detail call unwraps its response, the alliance join goes through
 * the parent's alliance model, and GetAnyUser builds a local object without any call.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Models {
    public class ReportModel : ChildModelBase {
        AllianceModel AllianceModel => Parent.Alliance;
        IReportApi Api => Parent.Api;

        public Task<GetReportOutlinesResponse> GetReportOutlinesAsync(ReportboxType? type, bool? isProtection, CancellationToken ct)
            => Api.GetReportOutlinesAsync(type, isProtection, ct);

        public Task<GetReportsResponse> GetReportsAsync(ReportId[] ids, CancellationToken ct)
            => Api.GetReportsAsync(ids, ct);

        public Task<GetSharedReportResponse> GetSharedReport(ChatId chatId, CancellationToken ct)
            => Api.GetSharedReportAsync(chatId, ct);

        public Task ReadReportsAsync(ReportId[] ids, CancellationToken ct)
            => Api.ReadReportsAsync(ids, ct);

        public Task ProtectReportsAsync(ReportId[] ids, bool isProtect, CancellationToken ct)
            => Api.ProtectReportsAsync(ids, isProtect, ct);

        public Task DeleteReportsAsync(ReportId[] ids, CancellationToken ct)
            => Api.DeleteReportsAsync(ids, ct);

        public Task SendMailAsync(int[] ids, string title, string body, ReportId replyId, CancellationToken ct)
            => Api.SendMailAsync(ids, title, body, replyId, ct);

        public Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(ReportId reportId, ChatId chatId, CancellationToken ct)
            => Api.GetBattleReportDetailAsync(reportId, chatId, ct);

        /// <summary>
        /// OnSuccess projects the completed response to its Detail member, so callers get the
        /// detail object instead of the response wrapper.
        /// </summary>
        public Task<BattleReportStandbySoldierDetail> GetBattleReportStandbySoldierDetailAsync(ReportId reportId, ChatId chatId, CancellationToken ct)
            => Api.GetBattleReportStandbySoldierDetailAsync(reportId, chatId, ct).OnSuccess(x => x.Detail);

        /// <summary>
        /// Uses the alliance model instead of the report API and takes no cancellation token, so
        /// callers cannot cancel this request through this method.
        /// </summary>
        public Task<AllianceDetail> RequestJoinAllianceAsync(int allianceId)
            => this.AllianceModel.RequestJoinAllianceAsync(allianceId);

        public Task<TranslateMailResponse> TranslateMailAsync(ReportId reportId, string languageCode, CancellationToken ct)
            => Api.TranslateMailAsync(reportId, languageCode, ct);

        /// <summary>
        /// Builds a new User whose id is the shared AnyUserId instead of a real user id, carrying
        /// only the given alliance and home world.
        /// </summary>
        public IUser GetAnyUser(AllianceOutline allianceOutline, int homeWorldId) => new User {
            HomeWorldId = homeWorldId,
            Id = User.AnyUserId,
            Alliance = allianceOutline,
        };
    }
}
