/*
 * Wraps one war-event time attack for a dialog. The constructor finds the matching open ranking
 * outline and copies display strings from it and from the time-attack data, using placeholders
 * where data is missing. The summon method passes the war event's slot and event ids to the event
 * model. The ranking method loads the outline's detail into a RankingDialogModel.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Common;
using Belsavio.Views.Ranking;

namespace Belsavio.Common.Event
{
	public class WarEventTimeAttackDialogModel : BindableBase
	{
		EventModel _eventModel;
		/// <summary>
		/// Supplies the ranking event and slot ids used both to match the outline and to request
		/// the summon.
		/// </summary>
		WarEventTimeAttack _warEvent;
		RankingEventOutline _outline;

		public WarEventTimeAttackDialogModel(EventModel eventModel, WarEventTimeAttack warEvent, TimeAttackEvent taEvent)
		{
			this._eventModel = eventModel;
			this._warEvent = warEvent;
			this.TimeAttackEvent = taEvent;

			// The match needs both the event id and the slot id. If no open outline matches,
			// _outline stays null, EventName and LeagueName stay null, and GetRankingDialogModel
			// yields null.
			this._outline = this._eventModel.GetRankingEventOutlinesWithoutClosed().FirstOrDefault(x => x.EventId == this._warEvent.RankingEventEventId && x.SlotId == _warEvent.RankingEventSlotId);
			if(this._outline != null)
			{
				this.EventName = this._outline.Name;
				this.LeagueName = this._outline.LeagueName;
			}

			// Remaining summons over the maximum; for example, 2 left of 5 gives 2/5.
			this.SummonableCount = new Fraction<int>(taEvent.RemainingSummonableCount, taEvent.MaxSummonableCount);
			var rank = taEvent.RankingEventRank;
			// With no rank, Rank shows "-" and Record shows "--:--:--" instead of failing on null.
			this.Rank = rank?.Rank.ToSeparateString() ?? "-";
			this.Record = rank?.Record.RecordString ?? "--:--:--";
			this.Description = taEvent.Description;
			this.CanSummon = taEvent.CanSummon;
		}

		#region model properties

		/// <summary>
		/// タイムアタックイベント定義 
		/// </summary>
		public TimeAttackEvent TimeAttackEvent { get; private set; }

		/// <summary>
		/// タイムアタック名＝サブジェクト名
		/// </summary>
		public string EventName { get; private set; }

		/// <summary>
		/// 残出撃可能数
		/// </summary>
		public Fraction<int> SummonableCount { get; private set; }

		/// <summary>
		/// リーグ名
		/// </summary>
		public string LeagueName { get; private set; }

		/// <summary>
		/// 順位文字列 
		/// </summary>
		public string Rank { get; private set; }
		/// <summary>
		/// 記録文字列
		/// </summary>
		public string Record { get; private set; }

		/// <summary>
		/// 邪神エサイベントの説明文字列
		/// </summary>
		public string Description { get; private set; }

		/// <summary>
		/// 出撃可能かどうか
		/// </summary>
		public bool CanSummon { get; private set; }
		#endregion

		#region  functions

		/// <summary>
		/// TimeAttackフィールドボスの詳細を取得 
		/// </summary>
		public Task<FieldDetailFieldBoss> SummonTimeAttackFieldBossAsync(CancellationToken ct)
		{
			return this._eventModel.SummonTimeAttackFieldBossAsync(this._warEvent.RankingEventSlotId, this._warEvent.RankingEventEventId, ct);
		}

		/// <summary>
		/// ランキングデータを取得 
		/// </summary>
		public Task<RankingDialogModel> GetRankingDialogModel(CancellationToken ct)
		{
			// Returns a completed task holding null rather than a failed task, so callers must
			// handle a null model when no outline matched.
			if(this._outline == null) return Task.FromResult<RankingDialogModel>(null);
			return this._eventModel.GetRankingEventDetailAsync(this._outline.Id, ct)
				.OnSuccess(r => new RankingDialogModel(r.Detail.TopRanks, r.Detail.MyRank, this.LeagueName));
		}
		#endregion
	}
}
