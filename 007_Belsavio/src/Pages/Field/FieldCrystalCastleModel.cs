/*
 * Presents a crystal castle field's domination state. On every read it casts the field's
 * CrystalCastle to CrystalCastleActual, then exposes the dominating alliance, its leader, the
 * status and the timer from it. The file also defines DominationAlliance, a value that pairs an
 * alliance outline with an optional world id for display.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Field
{
	// クリスタルキャッスルフィールドのViewモデルクラス
	public class FieldCrystalCastleModel
	{
		private FieldDetailCrystalCastle _field;
		/// <summary>
		/// クリスタルキャッスルViewモデル
		/// </summary>
		internal FieldCrystalCastleModel(
			FieldDetailCrystalCastle field,
			EventRepository eventRepository)
		{
			_field = field;
			_eventRepository = eventRepository;
		}

		private readonly EventRepository _eventRepository;

		private CrystalCastleActual Actual
		{
			// The cast throws if the field holds another kind of crystal castle object.
			get { return (CrystalCastleActual)_field.CrystalCastle; }
		}

		/// <summary>
		/// アライアンスのリーダー
		/// </summary>
		public UserOutline Leader
		{
			get { return Actual.DominationAllianceLeader; }
		}

		public string LeaderName
		{
			get { return Leader?.Name; }
		}

		public AllianceOutline DominationAlliance
		{
			get { return Actual.DominationAlliance; }
		}

		/// <summary>
		/// アライアンスアイコン
		/// </summary>
		public int? AllianceIconImageId
		{
			// Null when there is no leader. The icon comes from the leader's alliance summary, not
			// from DominationAlliance.
			get { return Leader?.AllianceSummary.IconImageId; }
		}

		/// <summary>
		/// 占領度
		/// </summary>
		public DominatingStatus? DominatingStatus
		{
			get { return Actual.DominatingStatus; }
		}

		/// <summary>
		/// 占領度を表示してよいか
		/// </summary>
		public bool CanShowDominatingStatus
		{
			// Status is shown in every state except Dominated.
			get { return Actual.StatusType != CrystalCastleStatus.Dominated; }
		}

		/// <summary>
		/// クリスタルキャッスル占領イベントを開催中か否か取得
		/// </summary>
		public bool IsOpeningCrystalCastleDominationEvent { get { return Actual.IsOpeningCrystalCastleDominationEvent; } }

		/// <summary>
		/// タイマー
		/// </summary>
		public ProgressTimer ProgressTimer
		{
			get { return Actual.ToProgressTimer(); }
		}
	}

	/// <summary>
	/// FieldDetailDialogModel fills the world id only for colosseum worlds and leaves it null
	/// elsewhere.
	/// </summary>
	public struct DominationAlliance
	{
		public DominationAlliance(AllianceOutline outline, int? worldId)
		{
			AllianceOutline = outline;
			DisplayWorldId = worldId;
		}

		public AllianceOutline AllianceOutline { get; }

		public int? DisplayWorldId { get; }
	}
}
