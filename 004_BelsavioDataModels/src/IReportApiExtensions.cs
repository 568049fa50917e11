/*
 * Convenience overloads for the report box and mail calls. These cover outlines, fetching,
 * reading, protecting and deleting reports, viewing a shared report, sending mail, the two
 * battle-report detail reads and mail translation. Each has a pair: one forwards a prebuilt
 * request with a never-cancelled token and null progress; the other builds the request from its
 * arguments and passes the caller's ct and progress through. Several overloads take an
 * IEnumerable<ReportId> and hand the same sequence object to the request constructor. None of them
 * checks for an empty or null sequence. The methods keep no state and return the implementation's
 * Task directly.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IReportApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IReportApiExtensions
    {
        /// <summary>
        /// 報告箱のサマリーを取得する。
        /// </summary>
        /// <parameter cref="arg">GetReportOutlinesRequest</parameter>
        /// <returns>GetReportOutlinesResponse</returns>
        public static Task<GetReportOutlinesResponse> GetReportOutlinesAsync(this IReportApi api, GetReportOutlinesRequest arg)
        {
            // Forwards the prebuilt outline request with no way to cancel or watch progress.
            return api.GetReportOutlinesAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 報告箱のサマリーを取得する。
        /// </summary>
        /// <returns>GetReportOutlinesResponse</returns>
        /// <param name="type">報告箱種別.</param>
        /// <param name="protection">保護状態.</param>
        public static Task<GetReportOutlinesResponse> GetReportOutlinesAsync(this IReportApi api, ReportboxType? type, bool? protection, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // type and protection are both nullable; a null for either is passed into
            // GetReportOutlinesRequest as is, not replaced with a default.
            return api.GetReportOutlinesAsync(new GetReportOutlinesRequest(type, protection), ct, progress);
        }

        /// <summary>
        /// 報告箱を取得する。
        /// </summary>
        /// <parameter cref="arg">GetReportsRequest</parameter>
        /// <returns>GetReportsResponse</returns>
        public static Task<GetReportsResponse> GetReportsAsync(this IReportApi api, GetReportsRequest arg)
        {
            // Same shortcut pattern for fetching reports by id.
            return api.GetReportsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 報告箱を取得する。
        /// </summary>
        /// <returns>GetReportsResponse</returns>
        /// <param name="ids">報告箱ID.</param>
        public static Task<GetReportsResponse> GetReportsAsync(this IReportApi api, System.Collections.Generic.IEnumerable<ReportId> ids, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The ids sequence is handed to GetReportsRequest as given; an empty or null sequence
            // is not rejected here.
            return api.GetReportsAsync(new GetReportsRequest(ids), ct, progress);
        }

        /// <summary>
        /// 一度送ったメールの詳細を閲覧する。
        /// </summary>
        /// <parameter cref="arg">GetSharedReportRequest</parameter>
        /// <returns>GetSharedReportResponse</returns>
        public static Task<GetSharedReportResponse> GetSharedReportAsync(this IReportApi api, GetSharedReportRequest arg)
        {
            // Forwards the prebuilt shared-report request unchanged.
            return api.GetSharedReportAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 一度送ったメールの詳細を閲覧する。
        /// </summary>
        /// <returns>GetSharedReportResponse</returns>
        /// <param name="chatId">トーク情報.</param>
        public static Task<GetSharedReportResponse> GetSharedReportAsync(this IReportApi api, ChatId chatId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Only the ChatId is sent; no report id is part of this request.
            return api.GetSharedReportAsync(new GetSharedReportRequest(chatId), ct, progress);
        }

        /// <summary>
        /// 報告箱を読む。
        /// </summary>
        /// <parameter cref="arg">ReadReportsRequest</parameter>
        /// <returns>ReadReportsResponse</returns>
        public static Task<ReadReportsResponse> ReadReportsAsync(this IReportApi api, ReadReportsRequest arg)
        {
            // Same shortcut pattern for marking reports read.
            return api.ReadReportsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 報告箱を読む。
        /// </summary>
        /// <returns>ReadReportsResponse</returns>
        /// <param name="ids">報告箱ID.</param>
        public static Task<ReadReportsResponse> ReadReportsAsync(this IReportApi api, System.Collections.Generic.IEnumerable<ReportId> ids, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Passes the caller's ids sequence straight into ReadReportsRequest.
            return api.ReadReportsAsync(new ReadReportsRequest(ids), ct, progress);
        }

        /// <summary>
        /// 報告箱の保護状態を変更する。
        /// </summary>
        /// <parameter cref="arg">ProtectReportsRequest</parameter>
        /// <returns>void</returns>
        public static Task ProtectReportsAsync(this IReportApi api, ProtectReportsRequest arg)
        {
            // Forwards the prebuilt protect request; the returned Task has no result value.
            return api.ProtectReportsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 報告箱の保護状態を変更する。
        /// </summary>
        /// <returns>void</returns>
        /// <param name="ids">報告箱ID.</param>
        /// <param name="isProtect">保護状態.</param>
        public static Task ProtectReportsAsync(this IReportApi api, System.Collections.Generic.IEnumerable<ReportId> ids, bool isProtect, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // One call covers both protecting (isProtect true) and unprotecting (false) every
            // report in ids, with the sequence and the flag wrapped together.
            return api.ProtectReportsAsync(new ProtectReportsRequest(ids, isProtect), ct, progress);
        }

        /// <summary>
        /// 指定したIDのメールを削除する。
        /// </summary>
        /// <parameter cref="arg">DeleteReportsRequest</parameter>
        /// <returns>void</returns>
        public static Task DeleteReportsAsync(this IReportApi api, DeleteReportsRequest arg)
        {
            // Same shortcut pattern for deletion; completion is the only outcome returned.
            return api.DeleteReportsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 指定したIDのメールを削除する。
        /// </summary>
        /// <returns>void</returns>
        /// <param name="ids">メールID.</param>
        public static Task DeleteReportsAsync(this IReportApi api, System.Collections.Generic.IEnumerable<ReportId> ids, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The ids to delete go into DeleteReportsRequest unchanged, and an empty sequence is
            // not short-circuited here.
            return api.DeleteReportsAsync(new DeleteReportsRequest(ids), ct, progress);
        }

        /// <summary>
        /// 複数のフレンドにメールを送る。
        /// </summary>
        /// <parameter cref="arg">SendMailRequest</parameter>
        /// <returns>void</returns>
        public static Task SendMailAsync(this IReportApi api, SendMailRequest arg)
        {
            // Forwards the prebuilt SendMailRequest with no cancellation and no progress.
            return api.SendMailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 複数のフレンドにメールを送る。
        /// </summary>
        /// <returns>void</returns>
        /// <param name="ids">フレンドID.</param>
        /// <param name="title">タイトル.</param>
        /// <param name="body">本文.</param>
        /// <param name="replyReportId">返信するメールID.</param>
        public static Task SendMailAsync(this IReportApi api, System.Collections.Generic.IEnumerable<int> ids, string title, string body, ReportId replyReportId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // ids are int recipient ids, not ReportIds. title and body are adjacent strings, so
            // swapping them still compiles; keep the order ids, title, body, replyReportId in step
            // with SendMailRequest.
            return api.SendMailAsync(new SendMailRequest(ids, title, body, replyReportId), ct, progress);
        }

        /// <summary>
        /// 戦闘報告書を取得する。
        /// </summary>
        /// <parameter cref="arg">GetBattleReportDetailRequest</parameter>
        /// <returns>GetBattleReportDetailResponse</returns>
        public static Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(this IReportApi api, GetBattleReportDetailRequest arg)
        {
            // Same shortcut pattern for the battle report detail.
            return api.GetBattleReportDetailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 戦闘報告書を取得する。
        /// </summary>
        /// <returns>GetBattleReportDetailResponse</returns>
        /// <param name="id">メールID.</param>
        /// <param name="chatId">チャットID.</param>
        public static Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(this IReportApi api, ReportId id, ChatId chatId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Both the ReportId and the ChatId are sent together, in that order.
            return api.GetBattleReportDetailAsync(new GetBattleReportDetailRequest(id, chatId), ct, progress);
        }

        /// <summary>
        /// 戦闘報告書を取得する。
        /// </summary>
        /// <parameter cref="arg">GetBattleReportStandbySoldierDetailRequest</parameter>
        /// <returns>GetBattleReportStandbySoldierDetailResponse</returns>
        public static Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(this IReportApi api, GetBattleReportStandbySoldierDetailRequest arg)
        {
            // Forwards the prebuilt standby-soldier detail request unchanged.
            return api.GetBattleReportStandbySoldierDetailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 戦闘報告書を取得する。
        /// </summary>
        /// <returns>GetBattleReportStandbySoldierDetailResponse</returns>
        /// <param name="id">メールID.</param>
        /// <param name="chatId">チャットID.</param>
        public static Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(this IReportApi api, ReportId id, ChatId chatId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Takes the same ReportId and ChatId pair as the battle report detail, but builds the
            // standby-soldier request type.
            return api.GetBattleReportStandbySoldierDetailAsync(new GetBattleReportStandbySoldierDetailRequest(id, chatId), ct, progress);
        }

        /// <summary>
        /// メールを翻訳して取得する。
        /// </summary>
        /// <parameter cref="arg">TranslateMailRequest</parameter>
        /// <returns>TranslateMailResponse</returns>
        public static Task<TranslateMailResponse> TranslateMailAsync(this IReportApi api, TranslateMailRequest arg)
        {
            // Same shortcut pattern for translating a mail.
            return api.TranslateMailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// メールを翻訳して取得する。
        /// </summary>
        /// <returns>TranslateMailResponse</returns>
        /// <param name="id">メールID.</param>
        /// <param name="languageCode">言語コード.</param>
        public static Task<TranslateMailResponse> TranslateMailAsync(this IReportApi api, ReportId id, string languageCode, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // languageCode is passed as a plain string with no format check here.
            return api.TranslateMailAsync(new TranslateMailRequest(id, languageCode), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
