/*
 * Gives the city screen one place to reach a logged-in user's buildings, abilities and city
 * actions. Building data and abilities come from the parent's repositories, and create, upgrade,
 * delete and move requests go to the city API. Hospital, military office, prison and city NPC
 * models are created on first access and reused after that. GetCreatableBuildings filters building
 * masters by the place's inside or outside flag and by construction caps. A per-user hint counter
 * lives in a key-value file, and read or write errors are ignored. Login and logout are passed on
 * to the city NPC model.
 */
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages.City;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio.Storage;

namespace Belsavio.Models
{
    public class CityModel : ChildModelBase
    {
        /// <summary>
        /// Stronghold looks up the building at this place id.
        /// </summary>
        const int StrongholdPlaceId = 1;

        HospitalModel _hospital;
        MilitaryOfficeModel _militaryOffice;
        PrisonModel _prison;
        CityNpcModel _cityNpc;

        // Hint 回数
        public void IncrementHintCount()
        {
            // Read, add one, write. Because a failed read gives 0, the next write after it stores
            // 1.
            SaveValue(LoadValue() + 1);
        }

        public int HintCount => LoadValue();

        IStorage Storage => Parent.Storage;
        /// <summary>
        /// User id 42 gives the key "HintCount42", so each user has a separate counter.
        /// </summary>
        string StorageKey => $"HintCount" + Parent.Repository.User.Item.Id;

        private int LoadValue()
        {
            var metapsFolder = Storage.OpenFolder("Metaps");
            var fileStorage = new LocalFolderKeyValueStorage(metapsFolder);
            try
            {
                int value = 0;
                var text = fileStorage.Read(StorageKey);
                // Missing, empty or non-numeric text leaves value at 0, since TryParse sets 0 when
                // it fails.
                if (!string.IsNullOrEmpty(text))
                    int.TryParse(text, out value);
                return value;
            }
            catch
            {
                // 読込エラー時は何も起こさない。
                return 0;
            }
        }

        private void SaveValue(int value)
        {
            var metapsFolder = Storage.OpenFolder("Metaps");
            var fileStorage = new LocalFolderKeyValueStorage(metapsFolder);
            try
            {
                // Write errors are swallowed, so the stored count stays at its previous value.
                fileStorage.Write(StorageKey, value.ToString());
            }
            catch
            {
                // 書込エラー時は何も起こさない。
            }
        }

        ICityApi Api => Parent.Api;

        /// <summary>
        /// 現在のリポジトリを取得します。
        /// </summary>
        public ICurrentRepository Current => Parent.Repository.Current;
        /// <summary>
        /// 建造物リポジトリを取得します。
        /// </summary>
        public BuildingRepository Repository => Parent.Repository.BuildingRepository;
        /// <summary>
        /// 必要アイテムリポジトリを取得します。
        /// </summary>
        public RequiredRepository RequiredRepository => Parent.Repository.RequiredRepository;
        /// <summary>
        /// 職リポジトリを取得します。
        /// </summary>
        JobRepository JobRepository => Parent.Repository.JobRepository;

        /// <summary>
        /// 病院モデルを取得します。
        /// </summary>
        public HospitalModel Hospital => _hospital ?? (_hospital = new HospitalModel(this));

        /// <summary>
        /// 学校を取得します。
        /// </summary>
        public BuildingOutline Academy => Parent.Repository.CityAbility.Academy;

        /// <summary>
        /// Built on first access, and the same instance is returned after that.
        /// </summary>
        public MilitaryOfficeModel MilitaryOffice => _militaryOffice ?? (_militaryOffice = new MilitaryOfficeModel(this));
        public PrisonModel Prison => _prison ?? (_prison = new PrisonModel(this));

        internal CityAbility Ability => Repository.CityAbility;

        /// <summary>
        /// 町に関連する NPC モデルを取得します。
        /// </summary>
        public CityNpcModel CityNpc
        {
            get
            {
                // Unlike the other submodels, the NPC model goes through
                // ChildModelBase.Initialize, so it gets Parent and its Initialize call before
                // first use.
                if (_cityNpc == null)
                {
                    _cityNpc = new CityNpcModel(this);
                    ChildModelBase.Initialize(Parent, _cityNpc);
                }
                return _cityNpc;
            }
        }

        /// <summary>
        /// 指定した場所に配置されている建造物を取得します。
        /// </summary>
        public INotifyItemChangedItem<BuildingOutline> GetBuildingAt(int placeId)
            => Repository.BuildingOutlines.GetItemHolder(placeId);
        /// <summary>
        /// 石造りの城を取得します。
        /// </summary>
        public INotifyItemChangedItem<BuildingOutline> Stronghold => GetBuildingAt(StrongholdPlaceId);

        /// <summary>
        /// 指定した地に建造できる建物の列挙を取得します。
        /// </summary>
        public IEnumerable<BuildingOutline> GetCreatableBuildings(int placeId)
        {
            var masters = Parent.Masters;
            var placeMaster = masters.GetCityPlace(placeId);
            // Counts owned buildings per master id; two buildings of master 5 give {5: 2}.
            var buildingCounts = Repository.GetBuildings().GroupBy(x => x.MasterId).ToDictionary(x => x.Key, x => x.Count());
            var creatableBuildings = masters.Buildings.Where(x => CanBuild(placeMaster, buildingCounts, x));
            // ToArray runs the filter once and fixes the result at the time of the call.
            return creatableBuildings.Select(x => Repository.CreateBuilding(x.Id, 0)).ToArray();
        }

        // 条件に合致するか否かを判定します。
        static bool CanBuild(CityPlaceMaster placeMaster, Dictionary<int, int> buildingCounts, BuildingMaster x)
        {
            // The building's inside flag must match the place's, and a null flag counts as false
            // on both sides.
            if (x.IsInside.GetValueOrDefault() != placeMaster.IsInside.GetValueOrDefault())
                return false;

            // A master with no construction cap can always be built.
            if (!x.MaxConstruction.HasValue)
                return true;

            var count = 0;
            // With cap 2, owning none or one is allowed, while owning two returns false.
            if (!buildingCounts.TryGetValue(x.Id, out count))
                return true;
            return count < x.MaxConstruction.Value;
        }

        /// <summary>
        /// 指定の建物を建築します。
        /// </summary>
        public Task CreateBuildingAsync(int placeId, int masterId, bool instantly)
            => Api.CreateBuildingAsync(placeId, masterId, instantly);

        /// <summary>
        /// 指定の建物をアップグレードします。
        /// </summary>
        public Task UpgradeBuildingAsync(int id, bool instantly)
            => Api.UpgradeBuildingAsync(id, instantly);

        /// <summary>
        /// 指定の建物を解体します。
        /// </summary>
        public Task DeleteBuildingAsync(int id, bool instantly)
            => Api.DeleteBuildingAsync(id, instantly);

        /// <summary>
        /// 指定した地点の建物を移動します。
        /// </summary>
        public Task MoveBuildingAsync(int sourcePlaceId, int targetPlaceId)
            => Api.MoveBuildingAsync(sourcePlaceId, targetPlaceId)
                .OnSuccess(() => Notification.Enqueue(new NotificationBuildingMove()));

        /// <summary>
        /// 関連する職を取得します。
        /// </summary>
        public InventoryItemHolder<JobContentModel> RelatedJob => JobRepository.Jobs.GetItemHolder(jobModel => jobModel.Discriminator == JobType.Building, job => new JobContentModel(Parent.Jobs, job, true, true));

        /// <summary>
        /// 回復対象のパラメータの回復予測情報を提供します。
        /// </summary>
        internal RecoverableValue GetRecoverableValue(ParameterCode code) => Current.GetRecoverableValue(code);

        /// <summary>
        /// 建造物のプライマリパラメータモデルの列挙を取得します。
        /// </summary>
        public IEnumerable<CityBuildingPrimaryParameterContentModel> CreateCityBuildingPrimaryParameterContentModels(BuildingOutline outline)
            => CityBuildingPrimaryParameterContentModel.Create(outline, this);

        /// <summary>
        /// 行軍で出陣できる兵士数の上限を取得します。
        /// </summary>
        public int MarchSoldierCapacity => Ability.MarchSoldierCapacity;

        /// <summary>
        /// 集結攻撃で出陣できる兵士数の上限を取得します。
        /// </summary>
        public int RallyAttackSoldierCapacity => Ability.RallyAttackSoldierCapacity;

        /// <summary>
        /// 自分の持つ建造物の列挙を取得します。
        /// </summary>
        public IEnumerable<BuildingOutline> GetBuildings() => Repository.GetBuildings();

        /// <summary>
        /// 指定した内外区分の自分の持つ建造物の列挙を取得します。
        /// </summary>
        public IEnumerable<BuildingOutline> GetBuildings(bool isInside) => Repository.GetBuildings().Where(x => isInside == x.BuildingMaster.IsInside.GetValueOrDefault());

        /// <summary>
        /// True whenever the light-mode holder currently has an item.
        /// </summary>
        public bool IsWarEventLightMode => Parent.Repository.EventRepository.GetWarEventLightModeHolder().Item != null;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            base.OnLoggedIn(loginData);
            // Reading CityNpc creates and initializes it if needed before forwarding the login
            // data.
            CityNpc.RaiseLoggedIn(loginData);
        }

        protected override void OnLoggingOut()
        {
            base.OnLoggingOut();
            // The NPC model is logged out through its own RaiseLoggingOut, which also disposes its
            // Disposables; this model's Disposables are disposed by its caller after this hook
            // returns.
            CityNpc.RaiseLoggingOut();
        }
    }

}
