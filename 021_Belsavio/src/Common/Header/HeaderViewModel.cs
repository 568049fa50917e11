/*
 * Drives the game header. On first attach it wires repository change streams into bindable
 * properties for coin, power, alert state and header type, and it creates the hero and resource
 * sub-view-models. Enemy info arrives from three merged sources and always passes through
 * UpdateAlert. UpdateAlert compares the new counts with those stored from the previous call and
 * raises EnemyAttackAlerted when any count rises. Until OnFirstAttaching has run, HeroViewModel,
 * ResourceModel and Player are null and no subscriptions exist.
 */
using Belsavio.Models;
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using WelneLio.Inventories;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Common.Header
{
	public class HeaderViewModel : DisposeOnDetachingBindableBase
	{
        private static readonly PropertyChangedEventArgs ChargeCoinProperty = new PropertyChangedEventArgs("ChargeCoin");
        private static readonly PropertyChangedEventArgs PowerProperty = new PropertyChangedEventArgs("Power");
        private static readonly PropertyChangedEventArgs HasRequiredAlertProperty = new PropertyChangedEventArgs("HasRequiredAlert");
        private static readonly PropertyChangedEventArgs HeaderTypeProperty = new PropertyChangedEventArgs("HeaderType");
        
        private struct NotifyRecord
        {
            public long ChargeCoin;
            public long Power;
            public bool HasRequiredAlert;
            public HeaderStatusType HeaderType;
        }

	    private NotifyRecord _value;
        private readonly SyncRepository _repository;
        private readonly PollingModel _pollingModel;
        private readonly ICurrentRepository _current;
        
        /// <summary>
        /// These counts from the previous UpdateAlert call are the baseline for deciding whether a
        /// new attack alert is emitted; they start at 0.
        /// </summary>
        private int _enemyCount;
        private int _scoutCount;
        private int _enemyRallyAttacksCount;

        private Subject<EnemyInfo> _enemyAttackAlerted = new Subject<EnemyInfo>();
#region Public Interface
		public long ChargeCoin
		{
			get { return _value.ChargeCoin; }
			set { SetProperty(ref _value.ChargeCoin, value, ChargeCoinProperty); }
		}

		public long Power
		{
			get { return _value.Power; }
			set { SetProperty(ref _value.Power, value, PowerProperty); }
		}

        public bool HasRequiredAlert
		{
			get { return _value.HasRequiredAlert; }
			set { SetProperty(ref _value.HasRequiredAlert, value, HasRequiredAlertProperty); }
		}

		public HeaderStatusType HeaderType
		{
			get { return _value.HeaderType; }
			set { SetProperty(ref _value.HeaderType, value, HeaderTypeProperty); }
		}

		
		public HeaderHeroViewModel HeroViewModel { get; private set; }
        public HeaderResourceViewModel ResourceModel { get; private set; }
		public User Player { get; private set; }

		public IObservable<EnemyInfo> EnemyAttackAlerted{ get { return _enemyAttackAlerted; } }
		
		/// <summary>
		/// The constructor only stores dependencies; all subscriptions are made in OnFirstAttaching
		/// and added to Disposables.
		/// </summary>
		public HeaderViewModel(SyncRepository repository, PollingModel pollingModel)
		{
		    _current = repository.Current;
            _repository = repository;
			_pollingModel = pollingModel;
		}

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            
            // Emits true each time the hero's IsMissing flag flips in either direction; a null
            // hero counts as not missing, and prev is captured per subscription so each subscriber
            // tracks its own last value.
            var onHeroMissingChanged = Observable.Create<bool>(e =>
            {
                var prev = (_repository.Hero.Item != null) ? _repository.Hero.Item.IsMissing : false;
                return _repository.Hero.ItemChanged()
                    .Select(x => x != null ? x.IsMissing : false)
                    .Subscribe(x =>
                    {
                        if (prev != x)
                        {
                            e.OnNext(true);
                            prev = x;
                        }
                    });
            });
            
            // All three sources end up passing the repository's current EnemyInfo to UpdateAlert,
            // so a hero-missing change or a poll re-evaluates the header type even when the enemy
            // info itself is unchanged.
            Disposables.Add(Observable.Merge(
                _repository.JobRepository.EnemyInfoChanged.Select(x => x),
                onHeroMissingChanged.Select(x => { return _repository.JobRepository.EnemyInfo; }),
                _pollingModel.Polled.Select(_ => { return _repository.JobRepository.EnemyInfo; }))
                .Subscribe(UpdateAlert));

            // Sets the initial alert state, and it also seeds the counters: because they start at
            // 0, any nonzero count here (for example EnemyCount 2) already emits on
            // EnemyAttackAlerted.
            UpdateAlert(_repository.JobRepository.EnemyInfo);
            
            this.HeroViewModel = new HeaderHeroViewModel(_repository.ValiantRepository.Hero, _repository.HomeWorldAgeInfo);
            
            this.ResourceModel = new HeaderResourceViewModel(_repository.Current);
            
            // ロウコイン
            var ChargeCoinRowHolder = _repository.Points.ChargeCoinHolder();
            // Only later item changes update ChargeCoin; it keeps its default of 0 until the
            // holder reports a change.
            Disposables.Add(ChargeCoinRowHolder.SubscribeItemChanged(x =>
            {
                this.ChargeCoin = x.Value;
            }));

            // 戦闘力
            this.Power = _repository.Power;
            // Each source is cast to object so the four streams share one element type for Merge;
            // any change simply re-reads the repository's Power.
            Disposables.Add(Observable.Merge(
                _repository.CityAbility.AbilityChanged.Select(x => { return (object)x; }),
                _repository.ValiantRepository.Valiants.Changed.Select(x => { return (object)x; }),
                _repository.OffenseSoldierRepository.Soldiers.Changed.Select(x => { return (object)x; }),
                _repository.DefenseSoldierRepository.Soldiers.Changed.Select(x => { return (object)x; })
            ).Subscribe(_ => { Power = _repository.Power; }));

            // Taken once at attach time; Player is not refreshed when the user item later changes.
            this.Player = _repository.User.Item;
        }
#endregion
        /// <summary>
        /// Returns a new dialog model on each call, built over the same ICurrentRepository.
        /// </summary>
        public HeaderInformationDialogModel GetCurrentRepository()
        {
            return new HeaderInformationDialogModel(_current);
        }
        
        private void UpdateAlert(EnemyInfo enemyInfo)
        {
            HasRequiredAlert = enemyInfo.HasRequiredAlert;
            
            // An alert fires when any single count grows. A drop emits nothing but lowers the
            // baseline, so going from 3 enemies to 2 and back to 3 emits again.
            if (enemyInfo.EnemyCount > _enemyCount ||
                enemyInfo.EnemyRallyAttacksCount > _enemyRallyAttacksCount ||
                enemyInfo.ScoutCount > _scoutCount)
            {
                _enemyAttackAlerted.OnNext(enemyInfo);
            }
                
            _enemyCount = enemyInfo.EnemyCount;
            _enemyRallyAttacksCount = enemyInfo.EnemyRallyAttacksCount;
            _scoutCount = enemyInfo.ScoutCount;
            
            // The required-alert state wins over the hero-missing state; the missing flag is read
            // fresh here instead of from the observable's cached value.
            if (HasRequiredAlert)
            {
                HeaderType = HeaderStatusType.Alert;
            }
            else
            {
                var missing = (_repository.Hero.Item != null) ? _repository.Hero.Item.IsMissing : false;
                HeaderType = missing ? HeaderStatusType.IsMissing : HeaderStatusType.Normal;
            }
        }

        public ICurrentRepository Current { get { return _current; } }
	}
}
