/*
 * Loads the player's troop skins and splits them into four selectable lists, March, Scout,
 * Collection and RallyAttack, each exposed as a bindable array of content models. LoadAsync
 * fetches the selected and unlocked skin ids, then builds all four lists from the released
 * masters. ChangeTroopsSkinAsync asks the troops model to switch a skin and, on success, swaps the
 * ids in SelectedSkinMasterIds and rebuilds only that skin's category. Every list build reads
 * SelectedSkinMasterIds and UnlockedSkinMasterIds, so LoadAsync must complete before any rebuild
 * or change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.TroopsSkinSelection
{
    /// <summary>
    /// 兵種スキン選択ページの ViewModel
    /// </summary>
    public class TroopsSkinSelectionPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Ids of the skins currently in use, one per category as ChangeTroopsSkinAsync assumes;
        /// held as a list because it is edited after each change.
        /// </summary>
        public List<int> SelectedSkinMasterIds;
        /// <summary>
        /// Ids the player has unlocked; used both to pick the released masters and to mark entries
        /// as locked.
        /// </summary>
        public int[] UnlockedSkinMasterIds;
        private readonly TroopsSkinSelectionGroupModel _groupModel;

        public TroopsSkinSelectionPageModel(TroopsSkinSelectionGroupModel groupModel)
        {
            _groupModel = groupModel;
        }

        /// <summary>
        /// Backing storage for the four list properties, passed by ref into SetProperty.
        /// </summary>
        private struct NotifyRecord
        {
            public TroopsSkinSelectionContentModel[] TroopsSkinMarchContents;
            public TroopsSkinSelectionContentModel[] TroopsSkinScoutContents;
            public TroopsSkinSelectionContentModel[] TroopsSkinCollectionContents;
            public TroopsSkinSelectionContentModel[] TroopsSkinRallyAttackContents;
        }

        private NotifyRecord _value;

        #region プロパティ

        #region マーチModelの配列
        /// <summary>
        /// The event args are built once and reused for every change of this property.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs
            TroopsSkinMarchContentsProperty =
                new System.ComponentModel.PropertyChangedEventArgs("TroopsSkinMarchContents");
        /// <summary>
        /// マーチModelの配列
        /// </summary>
        public TroopsSkinSelectionContentModel[] TroopsSkinMarchContents
        {
            get { return _value.TroopsSkinMarchContents; }
            set
            {
                SetProperty(ref _value.TroopsSkinMarchContents, value, TroopsSkinMarchContentsProperty);
            }
        }
        #endregion

        #region 偵察Modelの配列
        private static readonly System.ComponentModel.PropertyChangedEventArgs
            TroopsSkinScoutContentsProperty =
                new System.ComponentModel.PropertyChangedEventArgs("TroopsSkinScoutContents");
        /// <summary>
        /// 偵察Modelの配列
        /// </summary>
        public TroopsSkinSelectionContentModel[] TroopsSkinScoutContents
        {
            get { return _value.TroopsSkinScoutContents; }
            set
            {
                SetProperty(ref _value.TroopsSkinScoutContents, value, TroopsSkinScoutContentsProperty);
            }
        }
        #endregion

        #region その他Modelの配列
        private static readonly System.ComponentModel.PropertyChangedEventArgs
            TroopsSkinCollectionContentsProperty =
                new System.ComponentModel.PropertyChangedEventArgs("TroopsSkinCollectionContents");
        /// <summary>
        /// その他Modelの配列
        /// </summary>
        public TroopsSkinSelectionContentModel[] TroopsSkinCollectionContents
        {
            get { return _value.TroopsSkinCollectionContents; }
            set
            {
                SetProperty(ref _value.TroopsSkinCollectionContents, value, TroopsSkinCollectionContentsProperty);
            }
        }
        #endregion

        #region 襲撃Modelの配列
        private static readonly System.ComponentModel.PropertyChangedEventArgs
            TroopsSkinRallyAttackContentsProperty =
                new System.ComponentModel.PropertyChangedEventArgs("TroopsSkinRallyAttackContents");
        /// <summary>
        /// 襲撃Modelの配列
        /// </summary>
        public TroopsSkinSelectionContentModel[] TroopsSkinRallyAttackContents
        {
            get { return _value.TroopsSkinRallyAttackContents; }
            set
            {
                SetProperty(ref _value.TroopsSkinRallyAttackContents, value, TroopsSkinRallyAttackContentsProperty);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// ページ読み込み
        /// </summary>
        public Task LoadAsync()
        {
            return _groupModel.TroopsModel.GetAvailableTroopsSkinsAsync()
                .OnSuccess(r =>
                {
                    // Copied into a List so ChangeTroopsSkinAsync can remove and add ids; the
                    // unlocked array is kept as returned.
                    SelectedSkinMasterIds = r.SelectedSkinMasterIds.ToList();
                    UnlockedSkinMasterIds = r.UnlockedSkinMasterIds;
                    ToContentModels();
                });
        }

        private void ToContentModels()
        {
            // Materialised once so the four category passes below share one list of masters.
            var masters = GetReleasedTroopsSkinMasters().ToArray();
            CreateContentModels(TroopsSkinCategory.March, masters);
            CreateContentModels(TroopsSkinCategory.Scout, masters);
            CreateContentModels(TroopsSkinCategory.Collection, masters);
            CreateContentModels(TroopsSkinCategory.RallyAttack, masters);
        }

        /// <summary>
        /// リリースされている兵種スキンマスターを取得
        /// </summary>
        private IEnumerable<TroopsSkinMaster> GetReleasedTroopsSkinMasters()
        {
            return _groupModel.TroopsModel.GetReleasedTroopsSkinMasters(UnlockedSkinMasterIds);
        }

        /// <summary>
        /// ListView のリストを作成する
        /// </summary>
        private void CreateContentModels(TroopsSkinCategory type, IEnumerable<TroopsSkinMaster> masters)
        {
            // A master is listed when its type matches and it is either unlocked or not marked
            // HideIfLocked. The index counts within the filtered category only: with masters A
            // (March, unlocked), B (Scout) and C (March, locked, HideIfLocked false), the March
            // list gets A at 0 and C at 1. C is flagged as locked, and neither entry is selected
            // unless its id is in SelectedSkinMasterIds.
            var models = masters
                .Where(x => x.Type == type && (UnlockedSkinMasterIds.Contains(x.Id) || !x.HideIfLocked))
                .Select((x, i) => new TroopsSkinSelectionContentModel(i, x, SelectedSkinMasterIds.Contains(x.Id),
                    !UnlockedSkinMasterIds.Contains(x.Id)))
                .ToArray();
            // Collection is stored in the Collection property; no other category is handled, so any
            // further category builds a list that is then dropped.
            switch (type)
            {
                // Each category replaces its own array through its setter and leaves the other
                // three arrays as they were.
                case TroopsSkinCategory.Collection:
                    TroopsSkinCollectionContents = models;
                    break;
                case TroopsSkinCategory.March:
                    TroopsSkinMarchContents = models;
                    break;
                case TroopsSkinCategory.Scout:
                    TroopsSkinScoutContents = models;
                    break;
                case TroopsSkinCategory.RallyAttack:
                    TroopsSkinRallyAttackContents = models;
                    break;
            }
        }

        /// <summary>
        /// 設定中の兵種スキンを変更する
        /// </summary>
        public Task ChangeTroopsSkinAsync(TroopsSkinMaster master)
        {
            return _groupModel.TroopsModel.ChangeTroopsSkinAsync(master.Id)
                .OnSuccess(() =>
                {
                    // The released master is the first entry in the same category whose id is
                    // selected; First throws if there is none, so the category must already hold a
                    // selected skin. For example, with selected ids [3, 10] and a new master 12 in
                    // the category of 10, id 10 is removed and 12 is added, giving [3, 12].
                    var releaseMaster = GetContentModels(master.Type)
                        .First(x => SelectedSkinMasterIds.Contains(x.Master.Id)).Master;
                    SelectedSkinMasterIds.Remove(releaseMaster.Id);
                    SelectedSkinMasterIds.Add(master.Id);
                    // Distinct keeps each id only once in the list.
                    SelectedSkinMasterIds = SelectedSkinMasterIds.Distinct().ToList();
                    // Only the changed category is rebuilt, from a fresh query of released
                    // masters, so its selected flags follow the new ids.
                    CreateContentModels(master.Type, GetReleasedTroopsSkinMasters());
                });
        }

        /// <summary>
        /// Maps a category to its array; any value other than March, Collection or Scout falls
        /// through to RallyAttack.
        /// </summary>
        private TroopsSkinSelectionContentModel[] GetContentModels(TroopsSkinCategory type)
        {
            switch (type)
            {
                case TroopsSkinCategory.March:
                    return TroopsSkinMarchContents;
                case TroopsSkinCategory.Collection:
                    return TroopsSkinCollectionContents;
                case TroopsSkinCategory.Scout:
                    return TroopsSkinScoutContents;
                default:
                    return TroopsSkinRallyAttackContents;
            }
        }
    }
}
