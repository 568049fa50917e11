/*
 * Maps a report to the detail content model for its Discriminator, casting the report to the
 * matching subtype before constructing the model. If a report's runtime type does not match its
 * Discriminator, the cast fails with InvalidCastException. Scout and ScoutNpc share one content
 * model type, and any unlisted type falls back to a plain text model built from the report body.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.Pages.Reports
{
    public static class ReportDetailContentModelExtensions
    {
		internal static IReportDetailContentModel ToContentModel(this Report report, ReportModel reportModel)
        {
            switch (report.Discriminator) {
            case ReportType.Collection:
                return new ReportDetailCollectionContentModel((ReportCollection)report);
            case ReportType.Scout:
                return new ReportDetailScoutContentModel((ReportScout)report);
            case ReportType.ScoutNpc:
                return new ReportDetailScoutContentModel((ReportScoutNpc)report);
            case ReportType.Battle:
                return new ReportDetailBattleReportContentModel((ReportBattle)report);
            case ReportType.FieldBoss:
                return new ReportDetailFieldBossContentModel((ReportFieldBoss)report);
            case ReportType.OpponentValiantSealed:
                return new ReportDetailOpponentValiantSealedContentModel((ReportOpponentValiantSealed)report);
            case ReportType.OwnValiantSealed:
                return new ReportDetailOwnValiantSealedContentModel((ReportOwnValiantSealed)report);
            // Mail and invitation mail reports have no detail page here and throw;
            // callers must route them elsewhere.
            case ReportType.Mail:
            case ReportType.InvitationMail:
                throw new InvalidOperationException("ReportType.Mail is not supported. ");
            // General reports use the typed constructor, unlike the fallback below, which passes
            // only Body.
            case ReportType.General:
                return new ReportDetailTextContentModel((ReportGeneral)report);
            case ReportType.Expedition:
                return new ReportDetailExpeditionContentModel((ReportExpedition)report);
            case ReportType.AttackNpcRankingReward:
                return new ReportDetailAttackNpcRankingRewardContentModel((ReportAttackNpcRankingReward)report);
            default:
                return new ReportDetailTextContentModel(report.Body);
            }
        }
    }
}
