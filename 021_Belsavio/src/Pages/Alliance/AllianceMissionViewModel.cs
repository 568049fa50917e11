/*
 * Loads either today's alliance missions or the mission history, chosen by a flag set once in the
 * constructor. Each fetched entry is wrapped in a content model that shares the alliance's sync
 * time. After a successful load, the array for the chosen view is filled and the other is set to
 * null. Title uses the same flag to pick its localized heading. A faulted fetch leaves both arrays
 * as they were.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
    public class AllianceMissionViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for both bindable arrays. Because _value is a field, SetProperty can
        /// take a ref to each of its fields.
        /// </summary>
        struct NotifyRecord
        {
            public AllianceMissionContentModel[] MissionContents;
            public AllianceMissionHistoryContentModel[] MissionHistoryContents;
        }

        NotifyRecord _value;
        AllianceGroupModel _allianceGroupModel;
        bool _isMissionView;

        static readonly PropertyChangedEventArgs MissionContentsProperty =
            new PropertyChangedEventArgs("MissionContents");

        static readonly PropertyChangedEventArgs MissionHistoryContentsProperty =
            new PropertyChangedEventArgs("MissionHistoryContents");

        public AllianceMissionContentModel[] MissionContents
        {
            get { return _value.MissionContents; }
            set { SetProperty(ref _value.MissionContents, value, MissionContentsProperty); }
        }
        
        public AllianceMissionHistoryContentModel[] MissionHistoryContents
        {
            get { return _value.MissionHistoryContents; }
            set { SetProperty(ref _value.MissionHistoryContents, value, MissionHistoryContentsProperty);}
        }

        /// <summary>
        /// _isMissionView is assigned only in the constructor, so the title stays fixed for an
        /// instance.
        /// </summary>
        public string Title => _isMissionView ? 
            ScriptLocalization.TermDefinition_AllianceMissionView.TodaysAllianceMission : 
            ScriptLocalization.TermDefinition_AllianceMissionView.AllianceMissionHistory;

        public bool IsMissionView => _isMissionView;

        public DateTimeOffset CurrentServerTime =>
            _allianceGroupModel.AllianceModel.SyncTime.CurrentServerTime;

        public AllianceMissionViewModel(AllianceGroupModel allianceGroupModel, bool isMissionView)
        {
            _allianceGroupModel = allianceGroupModel;
            _isMissionView = isMissionView;
        }

        /// <summary>
        /// The token goes only to StartCoroutine. The fetch calls themselves do not receive it.
        /// </summary>
        public Task LoadAsync(CancellationToken ct)
        {
            return IsMissionView ? LoadMissionsAsync(ct) : LoadMissionHistoriesAsync(ct);
        }

        Task LoadMissionsAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(LoadMissionsIterator(), ct);
        }

        IEnumerator LoadMissionsIterator()
        {
            var t = _allianceGroupModel.GetAllianceMissionsAsync();
            yield return t;

            // A faulted fetch ends the iterator without changing either array.
            if (t.IsFaulted) yield break;

            // The same sync time object is handed to every content model.
            var syncTime = _allianceGroupModel.AllianceModel.SyncTime;
            var missions = t.Result.ToArray();

            MissionContents = missions
                .Select(e => new AllianceMissionContentModel(e, syncTime))
                .ToArray();
            // Cleared so that only mission content holds data after a mission load. The history
            // loader does the reverse.
            MissionHistoryContents = null;
        }

        Task LoadMissionHistoriesAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(LoadMissionHistoriesIterator(), ct);
        }

        IEnumerator LoadMissionHistoriesIterator()
        {
            var t = _allianceGroupModel.GetAllianceMissionHistoriesAsync();
            yield return t;
            if(t.IsFaulted)
                yield break;

            var syncTime = _allianceGroupModel.AllianceModel.SyncTime;
            var missions = t.Result.ToArray();

            MissionContents = null;
            MissionHistoryContents = missions
                .Select(e => new AllianceMissionHistoryContentModel(e, syncTime))
                .ToArray();
        }
    }
}
