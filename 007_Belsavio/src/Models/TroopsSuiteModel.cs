/*
 * Keeps each user's troop suite slots in memory, loading them lazily from a JSON entry in the
 * TroopsSuite storage folder keyed by the user's code. Changes are written back only when
 * SaveConfig is called. Logging out drops the cached config, so the next access reloads it for
 * whoever is then logged in. UnlockedSlotCount works out how many slots are usable from master
 * settings and research progress.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public class TroopsSuiteModel : ChildModelBase
    {
        private static readonly ISerializerFactory _serializer = new JsonSerializerFactory();

        private TroopsSuiteConfig _config;
        private TroopsSuiteConfig Config
        {
            get
            {
                if (_config == null)
                    _config = LoadFromStorage();

                return _config;
            }
        }

        /// <summary>
        /// A null slot counts as empty. Unlike GetSuite, an index past the end of the array throws
        /// here rather than returning null.
        /// </summary>
        public bool ExsitsSuite(int index) => !(Config.Suites[index]?.IsInitialState ?? true);
        public TroopsSuite GetSuite(int index) => index < Config.Suites.Length ? Config.Suites[index] : null;

        public void SetSuite(int index, TroopsSuite suite)
        {
            // Changes only the cached config; nothing is persisted until SaveConfig.
            Config.Suites[index] = suite;
        }

        public void SaveConfig() => SaveToStorage(Config);

        protected override void OnLoggingOut()
        {
            base.OnLoggingOut();
            _config = null;
        }

        private WelneLio.Storage.IStorage Storage => Parent.Storage;
        private string _configStorageKey => Parent.Repository.User.Item.Code.ToString();
        private MasterRepository MasterRepository => Parent.Masters;

        private TroopsSuiteConfig LoadFromStorage()
        {
            var folder = Storage.OpenFolder("TroopsSuite");
            var localStorage = new WelneLio.Storage.LocalFolderKeyValueStorage(folder);
            var text = localStorage.Read(_configStorageKey);
            // Missing or empty stored text yields a fresh config instead of being deserialized.
            var configModel = string.IsNullOrEmpty(text) ? new TroopsSuiteConfig() : _serializer.DeserializeFromString<TroopsSuiteConfig>(text);

            configModel.SetRepository(MasterRepository);
            // Runs on both fresh and deserialized configs, after master data is bound.
            configModel.ResizeSuites();

            return configModel;
        }

        private void SaveToStorage(TroopsSuiteConfig config)
        {
            var folder = Storage.OpenFolder("TroopsSuite");
            var localStorage = new WelneLio.Storage.LocalFolderKeyValueStorage(folder);
            var text = _serializer.SerializeToString(config);
            localStorage.Write(_configStorageKey, text);
        }

        /// <summary>
        /// 現在使用可能なスロットのカウントを取得する
        /// </summary>
        public int UnlockedSlotCount
        {
            get
            {
                var settings = Parent.Masters.SmallMasterTroopsSuiteSettings;
                // Starts from the default count and adds one for each unlock condition whose
                // research node is at max grade. For example, a default of 2 with three
                // conditions, one of them maxed, gives 3.
                var count = settings.DefaultCount;

                foreach (var x in settings.UnlockConditions)
                {
                    var isMax = Parent.Repository.ResearchRepository.IsMaxGrade(x.TreeId.Value, x.NodeId);
                    if (isMax) count++;
                }

                return count;
            }
        }

        public struct SuiteLearningState
        {
            public int Index { get; }
            public bool IsLearned { get; }

            internal SuiteLearningState(int index, bool isLearned)
            {
                Index = index;
                IsLearned = isLearned;
            }
        }
    }
}
