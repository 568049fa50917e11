/*
 * Declares report and mail calls: listing outlines, reading reports, reading a shared report,
 * marking reports as read, protecting, deleting, sending mail, reading battle details, reading a
 * standby soldier detail and translating mail. ProtectReportsAsync, DeleteReportsAsync and
 * SendMailAsync are typed Task<Null>, while the rest return their own response types.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Every member takes a request object. Members name the CancellationToken imported from
    /// System.Threading rather than spelling out the full name, which is the same type.
    /// </summary>
    public interface IReportApi
    {
        /// <summary>
        /// レポート概要を取得する。
        /// </summary>
        Task<GetReportOutlinesResponse> GetReportOutlinesAsync(GetReportOutlinesRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// レポート詳細を取得する。
        /// </summary>
        Task<GetReportsResponse> GetReportsAsync(GetReportsRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// 共有されたレポートを取得します。
        /// </summary>
        Task<GetSharedReportResponse> GetSharedReportAsync(GetSharedReportRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// レポートを既読にします。
        /// </summary>
        Task<ReadReportsResponse> ReadReportsAsync(ReadReportsRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// レポートを保護します。
        /// </summary>
        Task<Null> ProtectReportsAsync(ProtectReportsRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// レポートを削除します。
        /// </summary>
        Task<Null> DeleteReportsAsync(DeleteReportsRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// メールを送信する
        /// </summary>
        Task<Null> SendMailAsync(SendMailRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// BattleId から戦闘画面で必要な情報を取得します。
        /// </summary>
        Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(GetBattleReportDetailRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// BattleId と インデックスから守備兵の詳細を取得します。
        /// </summary>
        Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(GetBattleReportStandbySoldierDetailRequest arg, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// レポートのメッセージを翻訳する
        /// </summary>
        Task<TranslateMailResponse> TranslateMailAsync(TranslateMailRequest arg, CancellationToken ct, IProgress<float> progress);
    }
}
