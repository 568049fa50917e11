/*
 * Supplies the data for the time attack dialog. The constructor stores the field boss detail and
 * time attack info, builds the victory fraction, copies the boss's time attack entry and looks up
 * the event name from the ranking event outlines. Once first attached, an interval update runs
 * every second, raising a change for RemainderTimeProgress and recomputing RemainderTimeText from
 * the server time against the event's begin time.
 */
using System;
using System.Linq;
using System.ComponentModel;
using I2.Loc;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.User;
using Belsavio.Views.Alliance;
using WelneLio;

namespace Belsavio.Pages.Field
{
    public class FieldBossTimeAttackInfoDialogModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs SummonBonusMemberCountProperty = 
            new PropertyChangedEventArgs("SummonBonusMemberCount");
        static readonly PropertyChangedEventArgs TimeAttackInfoProperty =
            new PropertyChangedEventArgs("TimeAttackInfo");
        static readonly PropertyChangedEventArgs RemainderTimeTextProperty = 
            new PropertyChangedEventArgs("RemainderTimeText");

        struct NotifyRecord
        {
            public Fraction<int> SummonBonusMemberCount;
            public FieldDetailFieldBossTimeAttackInfo TimeAttackInfo;
            public string RemainderTimeText;
        }

        NotifyRecord _value;

        GameModel Game { get; set; }
        SyncTime Time { get { return Game.Repository.Time; } }
        /// <summary>
        /// The boss detail supplies the begin and ending times; the time attack info supplies only
        /// the Ordinal and TotalCount used in the constructor.
        /// </summary>
        FieldDetailFieldBoss _fieldDetailBoss;
        FieldBossTimeAttackInfo _timeAttackInfo;
        
        public string EventName { get; private set; }
        /// <summary>
        /// Read through the boss detail on every access, so the countdown and progress use its
        /// current values.
        /// </summary>
        DateTimeOffset BeginTime { get { return _fieldDetailBoss.TimeAttackInfo.BeginTime; } }
        DateTimeOffset EndTime { get { return _fieldDetailBoss.EndingDate; } }

        public FieldBossTimeAttackInfoDialogModel(GameModel game, FieldDetailFieldBoss fieldDetailBoss, FieldBossTimeAttackInfo timeAttackInfo)
        {
            Game = game;
            _fieldDetailBoss = fieldDetailBoss;
            _timeAttackInfo = timeAttackInfo;

            // Ordinal over TotalCount, shown by the view as the current victory count.
            // RemainderTimeText is first filled by UpdateInterval.
            SummonBonusMemberCount = new Fraction<int>(_timeAttackInfo.Ordinal, _timeAttackInfo.TotalCount);
            TimeAttackInfo = fieldDetailBoss.TimeAttackInfo;
            // Takes the first ranking event outline whose record type is TimeAttack; with none,
            // EventName becomes an empty string.
            var rankingEvent =
                Game.Event.RankingEventOutlines.Items.FirstOrDefault(x => x.RecordType == RankingEventRankRecordType.TimeAttack);
            EventName = rankingEvent != null ? rankingEvent.Name : string.Empty;
        }

        public Fraction<int> SummonBonusMemberCount
        {
            get { return _value.SummonBonusMemberCount; }
            set { SetProperty(ref _value.SummonBonusMemberCount, value, SummonBonusMemberCountProperty); }
        }
        public FieldDetailFieldBossTimeAttackInfo TimeAttackInfo
        {
            get { return _value.TimeAttackInfo; }
            set { SetProperty(ref _value.TimeAttackInfo, value, TimeAttackInfoProperty); }
        }
        public string RemainderTimeText
        {
            get { return _value.RemainderTimeText; }
            set { SetProperty(ref _value.RemainderTimeText, value, RemainderTimeTextProperty); }
        }

        protected override void OnFirstAttaching()
        {
            this.AddIntervalUpdate(UpdateInterval, TimeSpan.FromSeconds(1));
        }

        void UpdateInterval()
        {
            OnPropertyChanged("RemainderTimeProgress");
            // Reading RemainderTime once keeps the zero check and the formatted text on the same
            // server-time instant.
            var res = RemainderTime;
            RemainderTimeText = (res == TimeSpan.Zero) ? ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.EventBeingHeld : string.Format(ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.ReminingTimeToEventBegining, res.Format());
        }

        TimeSpan RemainderTime
        {
            get
            {
                // Time left until the event begins, clamped at zero: 45 seconds before BeginTime
                // gives 45 seconds, and any time after it gives TimeSpan.Zero, which
                // UpdateInterval shows as the being-held text.
                var rest = BeginTime - Time.CurrentServerTime;
                if (rest.Ticks <= 0) return TimeSpan.Zero;
                return rest;
            }
        }

        public float RemainderTimeProgress
        {
            get
            {
                // One minus what MyMath.Normalize returns for server time within BeginTime to the
                // boss EndingDate, computed on each read; a normalized 0.4 gives 0.6.
                return 1f - MyMath.Normalize(Time.CurrentServerTime, BeginTime, EndTime);
            }
        }
    }
}
