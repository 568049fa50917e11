/*
 * Dialog view model for a field cell whose detail comes from an inventory holder. It extends the
 * cell dialog with the detail's owner, display value, barrier, march and crystal castle state. The
 * constructor reads the current detail, builds the scout model and runs UpdateModel. UpdateModel
 * sets Collection for resource fields, EmpireOwner and a power DisplayValue for player or NPC
 * empires, and CrystalCastle for castles. On first attach, one-second intervals re-raise the
 * timer, the stats text and the castle properties, and every non-null detail change runs
 * UpdateModel again. Player-level data is read through Model.Parent on each get.
 */
using System;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Belsavio.Pages.Field
{
	public class FieldDetailDialogModel : FieldCellDialogModel
	{
		private InventoryItemHolder<FieldDetail> _detailHolder;
		/// <summary>
		/// Read from the holder on each access, so the properties below follow the latest detail.
		/// Many of them fall back to defaults when the detail is null.
		/// </summary>
		public FieldDetail Detail { get { return _detailHolder.Item; } }

		/// <summary>
		/// セルの表示グレード
		/// </summary>
		public int? DisplayGrade
		{
			get { return Detail?.DisplayGrade; }
		}

		public UserRelationship Relationship
		{
			// With no detail, the enum's default value is returned.
			get { return Detail?.Relationship ?? default(UserRelationship); }
		}

		internal ICurrentRepository Current
		{
			get { return Model.Current; }
		}

		// Modelコンストラクタ渡しで良いように見えるが、FieldModel再生成で参照を保てなくなるケース有のためInternalModelに依存
		internal SmallMasterOperation SmallMasterOperation
		{
			get { return Model.Parent.Masters.Operation; }
		}

		// Modelコンストラクタ渡しで良いように見えるが、FieldModel再生成で参照を保てなくなるケース有のためInternalModelに依存
		internal Position PlayerCityPosition { get { return Model.Parent.Repository.CityPosition.Item; } }

		public IUser Player { get { return Model.Parent.Repository.User.Item; } }

		public FieldScoutModel Scout { get; }
		public FieldCollectionModel Collection { get; private set; }
		public FieldCrystalCastleModel CrystalCastle { get; private set; }
		public bool IsCrystalCastle
		{
			get { return CrystalCastle != null; }
		}
		public IUser EmpireOwner { get; private set; }
		public ParameterIndexedValue DisplayValue { get; private set; }
		public bool IsCollectable
		{
			get { return Detail?.IsCollectable ?? false; }
		}

		public bool IsBarriered
		{
			get
			{
				// A detail that is not a field job counts as not barriered.
				IFieldJob fj = Detail as IFieldJob;
				return fj?.IsBarriered ?? false;
			}
		}
		public bool HasPlayerBarrier
		{
			get { return Model.HasPlayerBarrier; }
		}

		public bool IsNoWar
		{
			get { return Detail.IsNoWar; }
		}

		public INotifyItemChangedItem<Job> PlayerBarrierHolder
		{
			get { return Model.PlayerBarrierHolder; }
		}

		public bool IsTooFarToMarch
		{
			get { return SmallMasterOperation.IsTooFarToMarch(Detail.Distance); }
		}

		public int MaxMarchDistance
		{
			get { return Model.MaxMarchDistance; }
		}

		public bool IsPlayerInCentral
		{
			get { return Model.Parent.Repository.UserRepository.IsInCentral(); }
		}

		public bool IntersectsTeleportAreas
		{
			get { return Model.IntersectsTeleportAreas(base.Position); }
		}

		/// クリスタルキャッスル選手選抜フィールド
		///--------------------------------------
		/// panel01（配置兵一覧へボタン）・選手プレゼントのタグ・button03（街に戻るボタン）が非表示になる
		/// 兵をクリック，ドラッグ&ドロップしても編成ポップアップ画面への表示は出来ない

		/// クリスタルキャッスルイベント
		///--------------------------
		/// panel01（配置兵一覧へボタン）のみ非表示になる
		/// 兵をクリック、ドラッグ&ドロップすると編成ポップアップ画面への表示は出来るが、
		/// 編成ポップアップ画面のプリセットボタン・一括帰還ボタンは表示されない

		/// 編成ポップアップ内のボタンに関しては表示非表示がデフォルトになるだけで
		/// 兵の編成自体は出来る
		public bool IsCapturedValiantsEnable
		{
			get
			{
				// Only player empires can pass. A detail that is not a FieldDetailEmpire returns
				// false, and so does any discriminator other than Empire.
				if (!(Detail as FieldDetailEmpire is FieldDetailEmpire fd))
					return false;

				switch (fd.Discriminator)
				{
					case FieldDetailType.Empire:
						{
							// クリスタルキャッスルでないエンパイアマスのIDを持っている場合
							if (fd.HasCapturedHero)
							{
								return true;
							}
							// 自身の場合
							else if (fd.Relationship == UserRelationship.Self)
							{
								// 監獄がない場合 非表示
								return (Model.Parent.Repository.BuildingRepository
									.GetBuilding(MasterRepository.PrisonMasterId) != null);
							}

							// エンパイアマスのIDを持っているが、占領兵がいないので非表示
							return false;
						}
					default:
						return false;
				}
			}
		}

		#region IInventoryObserver メンバ
		/// <summary>
		/// フィールドの詳細が更新された時の通知を受け取る
		/// </summary>
		public IObservable<FieldDetail> DetailChanged
		{
			get { return _detailHolder.ItemChanged(); }
		}
		#endregion


		internal FieldDetailDialogModel(CellMaster cellMaster, PositionIndex position, FieldModel model,
			InventoryItemHolder<FieldDetail> detailHolder, World world)
			: base(cellMaster, position, model, world)
		{
			_detailHolder = detailHolder;

			var detail = Detail;

			// Scout is built only here, from the detail present at construction; later detail
			// changes do not replace it.
			Scout = new FieldScoutModel(this, detail as IFieldScoutable);

			// Runs before any subscription so the initial properties are filled as soon as the
			// model exists.
			UpdateModel(detail);
		}

		#region イベントハンドラ
		protected override void OnFirstAttaching()
		{
			// IsCrystalCastle is checked once below. The castle interval starts only if a
			// CrystalCastle model has already been built by the time of first attach.
			base.OnFirstAttaching();

			// フィールド詳細情報監視
			AddIntervalUpdate(UpdateCommonInverval, TimeSpan.FromSeconds(1));

			// クリスタルキャッスル占領度の監視
			if (IsCrystalCastle)
				this.AddIntervalUpdate(UpdateCrystalCastleInterval, TimeSpan.FromSeconds(1));

			Disposables.Add(
				DetailChanged.Subscribe((FieldDetail d) =>
				{
					// A null detail is skipped, so the models built earlier are kept.
					if (d == null)
						return;

					// フィールドの状態の変化毎に通知されるのに合わせて全UI更新。
					// 現状、詳細な粒度が必要なタイミングはないので。
					UpdateModel(d);

					// The castle properties are raised immediately rather than at the next
					// interval tick.
					if (IsCrystalCastle)
						UpdateCrystalCastleInterval();
				})
			);
		}

		/// <summary>
		/// detailから個々のモデルへ更新をかける
		/// </summary>
		/// <param name="detail">詳細情報</param>
		private void UpdateModel(FieldDetail detail)
		{
			// A resource field returns early, so the empire and castle branches are skipped.
			// Collection is rebuilt on every update, while EmpireOwner and CrystalCastle keep
			// their earlier values if the detail changes type.
			if (detail is IFieldResource field)
			{
				Collection = new FieldCollectionModel(field, World.WorldType == WorldType.Colosseum);
				DisplayValue = Collection.Resource;
				return;
			}

			// The detail must not be null here, since Discriminator is read directly. Any other
			// discriminator leaves everything unchanged.
			switch (detail.Discriminator)
			{
				case FieldDetailType.Empire:
					EmpireOwner = detail.User;
					// The empire's power is wrapped as a Power-coded value so it shows the same
					// way a resource amount does.
					Int64 power = ((FieldDetailEmpire)detail).Power;
					DisplayValue = new ParameterIndexedValue(ParameterCode.Power, power);
					break;
				case FieldDetailType.NpcEmpire:
					EmpireOwner = detail.User;
					Int64 power1 = ((FieldDetailNpcEmpire)detail).Power;
					DisplayValue = new ParameterIndexedValue(ParameterCode.Power, power1);
					break;
				case FieldDetailType.CrystalCastle:
					CrystalCastle = new FieldCrystalCastleModel((FieldDetailCrystalCastle)detail, this.Model.Parent.Repository.EventRepository);
					break;

			}
		}

		private void UpdateCommonInverval()
		{
			// Raised on a timer because both depend on remaining times that move without any
			// detail change.
			OnPropertyChanged("ProgressTimer");
			OnPropertyChanged(() => ShowStatsText);
		}

		/// <summary>
		/// クリスタルキャッスル関連の表示を更新する
		/// </summary>
		private void UpdateCrystalCastleInterval()
		{
			OnPropertyChanged(() => DominatingStatus);
			OnPropertyChanged(() => HasProtectionJob);
			OnPropertyChanged(() => DominationAlliance);
		}
		#endregion

		public bool IsMarchMax => this.Model.IsMarchMax;

		public bool ShowStatsText
		{
			get
			{
				// Any crystal castle status shows the stats. Otherwise a trace with time left
				// shows them; a null or non-trace detail compares as false.
				if (this.DominatingStatus != null)
					return true;

				var detailTrace = Detail as IFieldDetailTrace;
				return detailTrace?.RemainderTime > TimeSpan.Zero;
			}
		}
		public DominatingStatus? DominatingStatus => CrystalCastle?.DominatingStatus;
		public bool HasProtectionJob
		{
			get
			{
				var crystalCastle = Detail as FieldDetailCrystalCastle;
				// Reads the current detail instead of the cached CrystalCastle model, so the
				// result becomes false once the detail is no longer a castle.
				var actual = crystalCastle?.GetCrystalCastleActual();

				return actual?.ProtectionJob != null;
			}
		}
		public DominationAlliance DominationAlliance
		{
			get
			{
				// The world id is taken from the leader's home world only in colosseum worlds and
				// is null elsewhere.
				var worldId = (this.World.WorldType != WorldType.Colosseum) ?
					null : CrystalCastle?.Leader?.HomeWorldId;

				return new DominationAlliance(CrystalCastle?.DominationAlliance, worldId);
			}
		}

		public bool ShowWarTraceInfo
		{
			get { return this.Model.OperationMaster.ShowWarTraceInfo; }
		}

		public Task<GetWarTraceInfoResponse> GetWarTraceInfoAsync()
		{
			return Model.GetWarTraceInfoAsync(this.Position);
		}

		//クリスタルキャッスルのみ取得
		public Task<GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync()
			=> this.Model.GetAttackNpcEmpireRankingsAsync(this.World.Id, this.Detail.Id);

		/// <summary>
		/// The running timer of the cell: an NPC empire's barrier, a trace's time left, or a
		/// crystal castle's; null when none runs.
		/// </summary>
		public ProgressTimer ProgressTimer
		{
			get
			{
				// Cases are tried in order, so an NPC empire matches before the trace interface.
				// Anything else falls back to the castle model's timer, or null when there is no
				// castle model.
				switch (Detail)
				{
					case FieldDetailNpcEmpire npcEmpire: return npcEmpire.ToProgressTimer();
					case IFieldDetailTrace trace: return trace.ToProgressTimer();
					default: return CrystalCastle?.ProgressTimer;
				}
			}
		}
	}
}
