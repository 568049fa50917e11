/*
 * Supplies the data for the summoner info dialog. The constructor copies the bonus member counts,
 * summoner, alliance and protection window from the two info objects. Once the model is first
 * attached, an interval update runs every second; each tick raises a change for
 * RemainderTimeProgress and recomputes RemainderTimeText from the current server time, so the
 * bound view refreshes its countdown and slider without the caller setting anything.
 */
using System;
using System.ComponentModel;
using I2.Loc;
using WelneLio.Common;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.User;
using Belsavio.Views.Alliance;

namespace Belsavio.Pages.Field
{
    public class FieldBossSummonerInfoDialogModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs SummonBonusMemberCountProperty = 
            new PropertyChangedEventArgs("SummonBonusMemberCount");
        static readonly PropertyChangedEventArgs SummonerAllianceProperty = 
            new PropertyChangedEventArgs("SummonerAlliance");
        static readonly PropertyChangedEventArgs SummonerProperty = 
            new PropertyChangedEventArgs("Summoner");
        static readonly PropertyChangedEventArgs RemainderTimeTextProperty =
            new PropertyChangedEventArgs("RemainderTimeText");

        /// <summary>
        /// Backing storage for the notifying properties; each setter passes a ref to its field here
        /// into SetProperty together with the matching cached PropertyChangedEventArgs.
        /// </summary>
        struct NotifyRecord
        {
            public Fraction<int> SummonBonusMemberCount;
            public AllianceSummary SummonerAlliance;
            public UserOutline Summoner;
            public string RemainderTimeText;
        }

        NotifyRecord _value;

        GameModel Game { get; set; }
        /// <summary>
        /// Looked up from the game repository on every access, so RemainderTime and
        /// RemainderTimeProgress both read CurrentServerTime.
        /// </summary>
        SyncTime Time { get { return Game.Repository.Time; } }
        DateTimeOffset CreatedDate { get; set; }
        DateTimeOffset ProtectionEndDate { get; set; }
        
        /// <summary>
        /// Bonus counts pair the summon info's MemberCount over its MaxSummonBonusMemberCount.
        /// RemainderTimeText is not set here; UpdateInterval fills it first.
        /// </summary>
        public FieldBossSummonerInfoDialogModel(GameModel game, SummonerInfo summonerInfo, FieldBossSummonInfo summonInfo)
        {
            Game = game;
            SummonBonusMemberCount = new Fraction<int>(summonInfo.MemberCount, summonInfo.MaxSummonBonusMemberCount);
            CreatedDate = summonInfo.CreatedDate;
            ProtectionEndDate = summonerInfo.ProtectionEndDate;
            SummonerAlliance = summonerInfo.SummonerAlliance;
            Summoner = summonerInfo.Summoner;
        }

        public Fraction<int> SummonBonusMemberCount
        {
            get { return _value.SummonBonusMemberCount; }
            set { SetProperty(ref _value.SummonBonusMemberCount, value, SummonBonusMemberCountProperty); }
        }
        public AllianceSummary SummonerAlliance
        {
            get { return _value.SummonerAlliance; }
            set { SetProperty(ref _value.SummonerAlliance, value, SummonerAllianceProperty); }
        }
        public UserOutline Summoner
        {
            get { return _value.Summoner; }
            set { SetProperty(ref _value.Summoner, value, SummonerProperty); }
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
            // A zero RemainderTime means protection is over and shows the anyone-attackable text;
            // otherwise the unlock format receives the formatted remaining time.
            RemainderTimeText = (RemainderTime == TimeSpan.Zero) ? ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.AnyoneAttackable : string.Format(ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.UntilUnlockingFormat, RemainderTime.Format());
        }

        TimeSpan RemainderTime
        {
            get
            {
                // Remaining protection clamped at zero: with ProtectionEndDate 90 seconds after
                // server time the result is 90 seconds, and 30 seconds after it passes the
                // negative difference becomes TimeSpan.Zero.
                var rest = ProtectionEndDate - Time.CurrentServerTime;
                if (rest.Ticks <= 0) return TimeSpan.Zero;
                return rest;
            }
        }

        public float RemainderTimeProgress
        {
            get
            {
                // Computed on each read, not stored: one minus what MyMath.Normalize returns for
                // server time within CreatedDate to ProtectionEndDate, so a normalized 0.25 gives
                // 0.75. With no setter, views learn of changes only through the by-name
                // notification in UpdateInterval.
                return 1f - MyMath.Normalize(Time.CurrentServerTime, CreatedDate, ProtectionEndDate);
            }
        }
    }
}
