/*
 * Shows a field boss's info in a cell: a time-attack icon, an HP slider and remaining-time text.
 * UpdateBoss fills the model from a FieldDetailFieldBoss and raises property changes. Life is a
 * Fraction whose Top is the previous HP ratio and whose Bottom is the new one. The view applies
 * the model when the data context changes, on each named property change and once at start.
 * UpdateLife turns a Top/Bottom gap of 0.05 or more into a stepped slider animation. After it is
 * first attached, the model refreshes RemainderTime every second unless IsSuspending is set.
 */
using System;
using WelneLio.Common;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using WelneLio;
using UnityEngine.UI;
using UnityEngine;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    [DataContextType (typeof(FieldCellBossInfoContentModel))]
    public class FieldCellBossInfoContent : CommonView, IDataContextType
    {
        /// <summary>
        /// This is the smallest change in HP ratio (0 to 1) that gets animated; smaller changes
        /// jump straight to the target.
        /// </summary>
        const float HpBarAnimationThreshold = 0.05f;

        [SerializeField] private Image _timeAttackIconImage = default (Image);
        [SerializeField] private Slider _bossLifeSlider = default (Slider);
        [SerializeField] private Text _bossTimeText = default (Text);

        /// <summary>
        /// This is the token for the running HP animation. It is replaced on each UpdateLife call,
        /// so only one animation writes to the slider at a time.
        /// </summary>
        System.Threading.CancellationTokenSource _lifeCts;

        public FieldCellBossInfoContent ()
        {
        }

        Type IDataContextType.DataContextType {
            get { return typeof(FieldCellBossInfoContentModel); }
        }

        public FieldCellBossInfoContentModel ViewModel {
            get { return (FieldCellBossInfoContentModel)DataContext; }
        }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc => {
                if (ViewModel == null) {
                    return;
                }
                SetIsTimeAttack(ViewModel == null ? false : ViewModel.IsTimeAttack);
                SetLife(ViewModel == null ? null : ViewModel.Life);
                SetShowsRemainder(ViewModel == null ? false : ViewModel.ShowsRemainder);
                SetRemainderTime(ViewModel == null ? default (TimeSpan) : ViewModel.RemainderTime);
            });

            // The case strings must match the names in the model's PropertyChangedEventArgs; any
            // name not listed is ignored.
            SourcePropertyChangedEvent.Subscribe(value => {
                switch (value.EventArgs.PropertyName) {
                    case "IsTimeAttack":
                        SetIsTimeAttack(ViewModel == null ? false : ViewModel.IsTimeAttack);
                        break;
                    case "Life":
                        SetLife(ViewModel == null ? null : ViewModel.Life);
                        break;
                    case "ShowsRemainder":
                        SetShowsRemainder(ViewModel == null ? false : ViewModel.ShowsRemainder);
                        break;
                    case "RemainderTime":
                        SetRemainderTime(ViewModel == null ? default (TimeSpan) : ViewModel.RemainderTime);
                        break;
                    case "IsSuspending":
                        break;
                }
            });

            // This applies a model that was already set before Start ran.
            if (ViewModel != null) {
                SetIsTimeAttack(ViewModel == null ? false : ViewModel.IsTimeAttack);
                SetLife(ViewModel == null ? null : ViewModel.Life);
                SetShowsRemainder(ViewModel == null ? false : ViewModel.ShowsRemainder);
                SetRemainderTime(ViewModel == null ? default (TimeSpan) : ViewModel.RemainderTime);
            }
        }


        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// In time attack the icon is shown and the timer text turns yellow; otherwise the text is
        /// white.
        /// </summary>
        void SetIsTimeAttack(bool value)
        {
            _timeAttackIconImage.gameObject.SetActive(value);
            _bossTimeText.color = value ? UnityEngine.Color.yellow : UnityEngine.Color.white;
        }

        void SetRemainderTime(TimeSpan value)
        {
            _bossTimeText.text = value.Format();
        }

        void SetShowsRemainder(bool value)
        {
            _bossTimeText.gameObject.SetActive(value);
        }

        private void SetLife(WelneLio.Common.Fraction<float> value)
        {
            UpdateLife(value);
        }

        /// <summary>
        /// Top == Bottom means there is no transition, so the slider is set at once. Otherwise it
        /// animates from the lower of the current slider value and Top, toward Bottom. Example:
        /// slider 0.8, Top 0.6, Bottom 0.4 animates 0.6 to 0.4 (gap 0.2); Top 0.42, Bottom 0.40 has
        /// a gap of 0.02 below 0.05 and sets 0.40 directly.
        /// </summary>
        void UpdateLife(WelneLio.Common.Fraction<float> life)
        {
            // Cancelling first stops an older animation from overwriting the new value.
            if (_lifeCts != null) {
                _lifeCts.Cancel();
                _lifeCts = null;
            }
            if (life.Top == life.Bottom) {
                _bossLifeSlider.value = life.Top;
            }
            else {
                var currentValue = Math.Min(_bossLifeSlider.value, life.Top);
                var targetValue = life.Bottom;
                if (Math.Abs(currentValue - targetValue) >= HpBarAnimationThreshold) {
                    _lifeCts = new System.Threading.CancellationTokenSource();
                    var anim = new WelneLio.Timeline.FloatAnimation () {
                        Duration = new WelneLio.Timeline.Duration(2000),
                        From = currentValue,
                        To = targetValue,
                        EasingFunction = new WelneLio.Timeline.Steps(4) { Mode = WelneLio.Timeline.EasingMode.EaseOut }
                    };
                    WelneLio.Timeline.TimelineExtentions.StartAsync(anim, () => {
                        // Unity's overloaded null check is true once the slider is destroyed, so
                        // the callback stops writing to it after destruction.
                        if (_bossLifeSlider != null) {
                            _bossLifeSlider.value = anim.Value;
                        }
                    }, _lifeCts.Token).FireAndForget();
                }
                else {
                    _bossLifeSlider.value = targetValue;
                }
            }
        }
    }

    public class FieldCellBossInfoContentModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs IsTimeAttackProperty = new PropertyChangedEventArgs("IsTimeAttack");
        static readonly PropertyChangedEventArgs LifeProperty = new PropertyChangedEventArgs("Life");
        static readonly PropertyChangedEventArgs ShowsRemainderProperty = new PropertyChangedEventArgs("ShowsRemainder");
        static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs("RemainderTime");

        /// <summary>
        /// _value must stay a field and not a property, so that each ref _value.X refers to the
        /// stored struct and not a copy.
        /// </summary>
        NotifyRecord _value;
        /// <summary>
        /// This holds the latest boss detail. It is kept to compute the previous HP ratio and to
        /// poll the remaining time.
        /// </summary>
        FieldDetailFieldBoss _boss;

        public FieldCellBossInfoContentModel()
        {
        }

        public bool IsTimeAttack {
            get { return _value.IsTimeAttack; }
            set { SetProperty(ref _value.IsTimeAttack, value, IsTimeAttackProperty); }
        }

        public Fraction<float> Life {
            get { return _value.Life; }
            set { SetProperty(ref _value.Life, value, LifeProperty); }
        }

        public bool ShowsRemainder {
            get { return _value.ShowsRemainder; }
            set { SetProperty(ref _value.ShowsRemainder, value, ShowsRemainderProperty); }
        }

        public TimeSpan RemainderTime {
            get { return _value.RemainderTime; }
            set { SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty); }
        }

        /// <summary>
        /// Random.Range with ints excludes the maximum, so the delay is 0 to 999 ms. This spreads
        /// the once-per-second updates of cells attached together over different moments.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The token is tied to Disposables, so detaching cancels the pending delay; the check
            // inside also stops a late success from starting the interval.
            var ct = Disposables.ToCancellationToken();
            Task.Delay(UnityEngine.Random.Range(0, 1000), ct)
                .OnSuccess(() => {
                    if (!ct.IsCancellationRequested) {
                        AddIntervalUpdate(UpdateRemainderTime, TimeSpan.FromSeconds(1));
                    }
                }).FireAndForget();
        }

        /// <summary>
        /// This does nothing before UpdateBoss has supplied a boss. While IsSuspending is true the
        /// shown time stays frozen.
        /// </summary>
        public void UpdateRemainderTime()
        {
            if (_boss != null) {
                if (IsSuspending) {
                    return;
                }
                RemainderTime = _boss.RemainderTime;
            }
        }

        public bool IsSuspending { get; set; }

        /// <summary>
        /// The caller must pass a boss whose FieldBoss and FieldBossMaster are set. A new boss, a
        /// different Id, or full HP gives Life (r, r), which sets the slider directly. Otherwise
        /// Life is (previous, current); for example, MaxLife 1000 going from 800 to 600 gives (0.8,
        /// 0.6), which animates. The new boss's master is used for both ratios, which holds because
        /// the Id matches.
        /// </summary>
        public void UpdateBoss(FieldDetailFieldBoss boss)
        {
            var bossMaster = boss.FieldBoss.FieldBossMaster;
            var prevBoss = _boss;
            _boss = boss;

            IsTimeAttack = boss.IsTimeAttackTarget;
            if (prevBoss == null || prevBoss.FieldBoss.Id != boss.FieldBoss.Id || boss.FieldBoss.Life == bossMaster.MaxLife) {
                var life = (float)boss.FieldBoss.Life / bossMaster.MaxLife;
                Life = new Fraction<float>(life, life);
            }
            else {
                var prevLife = (float)prevBoss.FieldBoss.Life / bossMaster.MaxLife;
                var currLife = (float)boss.FieldBoss.Life / bossMaster.MaxLife;
                Life = new Fraction<float>(prevLife, currLife);
            }
            
            ShowsRemainder = boss.ShowsRemainder;
            // Reading the time immediately makes the text correct before the first interval tick.
            RemainderTime = _boss.RemainderTime;
        }

        struct NotifyRecord
        {
            public bool IsTimeAttack;
            public Fraction<float> Life;
            public bool ShowsRemainder;
            public TimeSpan RemainderTime;
        }
    }
}
