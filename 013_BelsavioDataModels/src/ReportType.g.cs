#if !BAKING
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GraphTool;
#endif
namespace Belsavio.DataModels {
  /// <summary>
  /// 報告書種別
  /// </summary>
  public enum ReportType : int {

    /// <summary>
    /// 概要
    /// </summary>
    Outline = 0,

    /// <summary>
    /// 収集結果
    /// </summary>
    Collection = 1,

    /// <summary>
    /// 索敵結果
    /// </summary>
    Scout = 2,

    /// <summary>
    /// 戦闘結果
    /// </summary>
    Battle = 3,

    /// <summary>
    /// フィールドボス報告書(未実装)
    /// </summary>
    FieldBoss = 4,

    /// <summary>
    /// メール
    /// </summary>
    Mail = 5,

    /// <summary>
    /// イベントランキング報酬配布メール(添付物だめ)
    /// </summary>
    RankingEvent = 6,

    /// <summary>
    /// 交流申し込みメール
    /// </summary>
    InvitationMail = 7,

    /// <summary>
    /// VS勇士 勇士(防衛側)報告書
    /// </summary>
    OpponentValiantSealed = 8,

    /// <summary>
    /// VS勇士 勇士(攻撃側)報告書
    /// </summary>
    OwnValiantSealed = 9,

    /// <summary>
    /// 団長レポート(身内用)
    /// </summary>
    General = 10,

    /// <summary>
    /// 秘宝探索報告書
    /// </summary>
    Expedition = 11,

    /// <summary>
    /// NPC索敵報告書
    /// </summary>
    ScoutNpc = 12,

    /// <summary>
    /// NPC攻略の制覇報酬付与完了のメール
    /// </summary>
    AttackNpcRankingReward = 13,

    /// <summary>
    /// あでぃちゃれ支援報告書
    /// </summary>
    ChallengeSupport = 14,

  }
}
