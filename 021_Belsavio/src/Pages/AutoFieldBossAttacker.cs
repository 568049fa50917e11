/*
 * Repeats attacks on one field boss: each time the hero's return march arrives, it checks energy,
 * march limits, the boss's time left, the barrier boost and VIP conditions, then marches again or
 * stops with a notification. StartAutoRepeatAttack fixes the target and subscribes to job removals
 * and city position changes. OnJobFinished drives the loop by starting the
 * StartAutoRepeatAttackInternal coroutine. Target, IsAutoRepating, AttackCount and _backJobId
 * carry state between these steps. StopAutoRepeatAttack and ResetAutoRepeatAttack end the loop by
 * disposing the subscriptions.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.Pages.Consumable;
using Belsavio.Pages.Field;
using Belsavio.Pages.March;
using Belsavio.Views.Hero;
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using I2.Loc;

namespace Belsavio.Pages {
	public class AutoFieldBossAttacker {

		AllianceModel _allianceModel;
		ConsumableInventoryModel _consumableModel;
		FieldModel _fieldModel;
		JobModel _jobModel;
		NotificationModel _notificationModel;
		OptionModel _optionModel;
		SyncRepository _repository;

		CompositeDisposable _disposable;
		bool _isPositionChanged;
		Position _lastCityPosition;
		int _backJobId;

		public AutoFieldBossAttacker(MainScene main, GameModel game) {
			_allianceModel = game.Alliance;
			_consumableModel = game.Consumable;
			_fieldModel = game.Field;
			_jobModel = game.Jobs;
			_notificationModel = game.Notification;
			_optionModel = game.Option;
			_repository = game.Repository;

			// Starts disabled with a single attack; the null check in ResetAutoRepeatAttack skips
			// disposal because no subscription exists yet.
			ResetAutoRepeatAttack();
			AttackCount = 1;

			// Coming back from suspend stops a running repeat and shows its notification, while
			// logging out resets without one.
			main.ReturnFromSuspend.Subscribe(x => {
				if (IsAutoRepating) {
					StopAutoRepeatAttack();
				}
			});
			game.LoggingOut.Subscribe(x => {
				ResetAutoRepeatAttack();
			});
		}

		//
		// プロパティ
		//

		public FieldDetailFieldBoss Target { get; private set; }

		public int AttackCount { get; private set; }

		public bool IsAutoRepating { get; set; }

		public HeroMarchInfoModel HeroMarchInfoModel { get; private set; }

		DataModels.Valiant Hero { get { return HeroMarchInfoModel.Valiant; } }

		/// <summary>
		/// Energy for one march at the current AttackCount, e.g. 30 per attack with AttackCount 2
		/// needs 60.
		/// </summary>
		int RequiredEnergy { get { return Target.FieldBoss.ActualRequiredEnergy * AttackCount; } }

		public void StartAutoRepeatAttack(FieldDetailFieldBoss fieldBoss) {
			if (_disposable != null) {
				_disposable.Dispose();
			}

			Target = fieldBoss;
			IsAutoRepating = true;

			// The lambda makes the model's energy checks read RequiredEnergy when they run, so
			// later changes to AttackCount are included.
			HeroMarchInfoModel = new HeroMarchInfoModel(_repository.ValiantRepository.Hero, _repository.User.Item, () => RequiredEnergy);
			_isPositionChanged = false;
			// Any later change of city position, even a move back to the same place, latches
			// _isPositionChanged and stops the repeat at the next check.
			_lastCityPosition = _repository.CityPosition.Item;
			_disposable = new CompositeDisposable();
			_disposable.Add(_repository.Jobs.ItemRemoved<Job>().Subscribe(x => OnJobFinished(x as JobMarch)));
			_disposable.Add(_repository.CityPosition.Changed.Subscribe(x => OnCityPositionChanged(x.Item)));
		}

		/// <summary>
		/// With checkTarget, Target is first refreshed from the alliance help requests, and the
		/// repeat stops if the boss is no longer listed.
		/// </summary>
		IEnumerator StartAutoRepeatAttackInternal(bool checkTarget = false) {
			// The loop exists only to recheck availability after energy items are used: LackEnergy
			// continues, Available breaks out, and every other path stops.
			while (true) {
				if (checkTarget) {
					yield return UpdateFieldBossDetail().OnError(ex => OnApplicationError(ex));
					if (Target == null) {
						StopAutoRepeatAttack();
						yield break;
					}
				}
				if (!IsAutoRepating || _isPositionChanged) {
					StopAutoRepeatAttack();
					yield break;
				}
				if (Target != null && _fieldModel.OperationMaster.IsTooFarToMarch(PositionIndex.GetDistance(Target.ActualPosition, _repository.CityPosition.Item))) {
					StopAutoRepeatAttack();
					yield break;
				}

				if (_optionModel.IsAdditionalAttackEnabled) {
					// Example: capacity 100 and 30 per attack allow 3 attacks; with
					// AdditionalBossAttackCount 1 the count is min(2, 3) = 2, and it is never
					// below 1.
					var attackableCount = Hero.Energy.Capacity / Target.FieldBoss.ActualRequiredEnergy;
					AttackCount = System.Math.Min(Target.AdditionalBossAttackCount + 1, System.Math.Max(1, attackableCount));
				} else {
					AttackCount = 1;
				}

				switch (HeroMarchInfoModel.GetAvailabilityForFieldBossMarch()) {
				case ValiantAvailability.Available:
					break;
				case ValiantAvailability.LackEnergy:
					var useModel = ConsumableUseModel.CreateForEnergy(_consumableModel, RequiredEnergy);
					var items = useModel.GetFilteredItems(ConsumableCode.Acquisition(ParameterCode.Energy, 0), false, ConsumableExtractType.Inventory)
						.Where(x => x.HasItem && !(x.Item.ConsumableMaster.IsVipOnly && !_consumableModel.HasActivatingVip))
						.ToArray();
					// Total energy all usable items could give; if this is not more than the
					// shortfall, the repeat stops before using any items.
					var energy = items.Sum(x => x.Quantity * ((ConsumableValueMasterAcquisition)x.Item.ConsumableMaster.ValueMaster).Quantity);
					var required = RequiredEnergy - Hero.Energy.Current;
					if (energy <= required) {
						StopAutoRepeatAttack();
						yield break;
					}

					foreach (var item in items) {
						if (required < 1L) { break; }
						var value = ((ConsumableValueMasterAcquisition)item.Item.ConsumableMaster.ValueMaster).Quantity;
						// Uses only what the remaining shortfall needs, e.g. 25 missing at 10 per
						// item uses ceil(2.5) = 3, capped by the quantity held.
						var quantity = (int)System.Math.Min(item.Quantity, System.Math.Ceiling((double)required / value));
						yield return useModel.UseAsync(new ConsumableUseArgs(item.ConsumableModel, ItemUseType.None, false), ItemUseOption.Valiant(Hero.Id), quantity)
							.OnError(ex => OnApplicationError(ex));

						// Recomputed from the hero's energy after each use, so later items are
						// only used while energy is still short.
						required = RequiredEnergy - Hero.Energy.Current;
					}
					continue;
				default:
					StopAutoRepeatAttack();
					yield break;
				}
				break;
			}

			if (_fieldModel.IsMarchMax) {
				StopAutoRepeatAttack();
				yield break;
			}

			var marchTime = _fieldModel.GetHeroRequiredTime(Target.ActualPosition, MarchType.GoFieldBoss);
			// Stops when the boss has no time left or would be gone before the march arrives.
			if (Target.RemainderTime == TimeSpan.Zero || Target.RemainderTime.Ticks < marchTime.Ticks) {
				StopAutoRepeatAttack();
				yield break;
			}

			var barrierBoost = _repository.JobRepository.GetBoostHolder(ParameterCode.Barrier).Item;
			// An active barrier boost with time remaining is required to continue.
			if (barrierBoost == null || barrierBoost.RemainderTime.Ticks < 1L) {
				StopAutoRepeatAttack();
				yield break;
			}

			if ((Target.FieldBoss.FieldBossMaster.IsUniqueBoss == true && _fieldModel.LacksVipRankForAutoRepeatAttackUniqueFieldBoss)
				|| (Target.IsSummoned && _fieldModel.LacksVipRankForAutoRepeatAttackSummonedFieldBoss)
				|| !_repository.VipRepository.HasActivatingVip) {
				StopAutoRepeatAttack();
				yield break;
			}

			yield return _fieldModel.MarchFieldBossAsync(new[] { Hero.Id }, Target.ActualPosition, AttackCount > 1, true).OnError(ex => OnApplicationError(ex));
		}

		void OnApplicationError(Exception error) {
			StopAutoRepeatAttack();
		}

		public System.Threading.Tasks.Task UpdateFieldBossDetail() {
			return _allianceModel.GetFieldBossHelpRequestsAsync()
				.OnSuccess(result => {
					// Ignores the response if the repeat stopped in the meantime. Otherwise Target
					// becomes null when the boss is no longer among the help requests.
					if (Target == null || !IsAutoRepating) { return; }
					Target = result.EmptyIfNull().Select(x => x.FieldBoss).FirstOrDefault(x => x.FieldBoss != null && x.FieldBoss.Id == Target.FieldBoss.Id);
				});
		}

		public void ResetAutoRepeatAttack() {
			if (_disposable != null) {
				_disposable.Dispose();
			}

			Target = null;
			IsAutoRepating = false;
		}

		public void StopAutoRepeatAttack() {
			ResetAutoRepeatAttack();
			_notificationModel.EnqueueStopAutoRepeatAttack(ScriptLocalization.TermDefinition_AutoFieldBossAttacker.StopRepearAttackFieldBoss);
		}

		void OnJobFinished(JobMarch marchJob) {
			if (marchJob == null) { return; }

			switch (marchJob.MarchType) {
			case MarchType.GoFieldBoss:
				// The attack march is paired with its return march through ShiftedId. If the
				// return job is not in the repository, the next attack starts at once with a
				// target refresh. Otherwise its id is stored so the GoBack branch can wait for it.
				var shiftedId = JobMarch.ShiftedId(marchJob.Id);
				// Ignores a second removal of an attack march whose return march is already being
				// tracked.
				if (_backJobId == shiftedId) {
					break;
				}
				var backJob = _jobModel.Repository.Jobs.GetItem(shiftedId.ToIdentity());
				if (backJob == null) {   // バック済み
					_backJobId = -1;
					TaskHelper.StartCoroutine(StartAutoRepeatAttackInternal(true));
				} else {
					_backJobId = shiftedId;
				}
				break;
			case MarchType.GoBack:
				// Only the tracked return march counts. The repeat continues only when damage data
				// exist, no hit defeated the boss, and the result is available for the same boss
				// instance.
				if (marchJob.Id != _backJobId) { break; }
				var arrivalResult = marchJob.ArrivalResult as MarchArrivalResultAttackFieldBoss;
				if (arrivalResult == null || arrivalResult.LifeDamages == null) {
					StopAutoRepeatAttack();
				} else if (arrivalResult.LifeDamages.Any(x => x.EffectType.HasFlag(FieldBossAttackEffect.Defeat))) {
					StopAutoRepeatAttack();
				} else if (arrivalResult.IsAvailable() && arrivalResult.FieldBossInstanceId == Target.FieldBoss.Id) {
					TaskHelper.StartCoroutine(StartAutoRepeatAttackInternal());
				} else {
					StopAutoRepeatAttack();
				}
				break;
			}
		}

		void OnCityPositionChanged(Position position) {
			// The flag latches: once true it stays true until StartAutoRepeatAttack clears it.
			_isPositionChanged |= !_lastCityPosition.Equals(position);
		}
	}
}
