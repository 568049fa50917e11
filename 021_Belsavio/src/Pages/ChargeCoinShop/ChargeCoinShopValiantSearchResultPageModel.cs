/*
 * Builds the hero entries of a valiant-charge search result page from a shared group model that
 * holds the filter condition, the scroll position and the master data. Reflesh runs from the
 * constructor and from the FilterdCondition setter. It maps each skin determiner matching the
 * condition to the first SKU item with the same template and skin ids, and marks the entry
 * unlocked if its determiner is in the current unlock set. After first attachment it subscribes to
 * unlock changes and flags matching entries unlocked in place without rebuilding the list. The
 * remaining members forward to the group model.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// ヴァリアントチャージの検索結果一覧画面用モデルです。
    /// </summary>
    public class ChargeCoinShopValiantSearchResultPageModel : DisposeOnDetachingBindableBase
    {

        /// <summary>
        /// Condition and ViewPosition are stored in this shared model, so they persist beyond this
        /// page model's lifetime.
        /// </summary>
        ChargeCoinShopGroupModel _groupModel;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="groupModel">表示対象グループのモデル。</param>
        public ChargeCoinShopValiantSearchResultPageModel(ChargeCoinShopGroupModel groupModel)
        {
            this._groupModel = groupModel;
            this.Reflesh();
        }

        // @data:NotifyRecord
        /// <summary>
        /// 変更通知プロパティです。
        /// </summary>
        struct NotifyRecord
        {
            public ChargeCoinShopHeroContentModel[] ContentModels;

        }

        NotifyRecord _value;

        /// <summary>
        /// ContentModels PropertyChangeEventArgs
        /// </summary>
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));

        /// <summary>
        /// 一覧表示の内容を取得または設定します。
        /// </summary>
        public ChargeCoinShopHeroContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            // Raises the change notification with the cached ContentModelsProperty arguments.
            set { SetProperty(ref this._value.ContentModels, value, ContentModelsProperty); }
        }

        /// <summary>
        /// 検索条件を取得または設定します。
        /// </summary>
        public HeroAbilityFilterCondition Condition
        {
            get { return _groupModel.HeroAbilityFilterCondition; }
            set { _groupModel.HeroAbilityFilterCondition = value; }
        }

        /// <summary>
        /// The condition of the search just made; the list is rebuilt for it.
        /// </summary>
        public HeroAbilityFilterCondition FilterdCondition
        {
            // Stores the condition in the group model and then rebuilds; setting Condition
            // directly does not rebuild the list.
            set
            {
                Condition = value;
                Reflesh();
            }
        }

        /// <summary>
        /// 一覧画面表示の、スクロール表示位置を取得または設定します。
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.ChargeCoinShopValiantSearchResultPageViewPosition; }
            set { _groupModel.ChargeCoinShopValiantSearchResultPageViewPosition = value; }
        }

        /// <summary>
        /// 一覧画面表示の、表示対象特技情報一覧を返します。
        /// </summary>
        public Dictionary<HeroAbilityType, IEnumerable<AbilityDisplayMaster>> GetVisibleAbilityDisplayMasters()
        {
            return _groupModel.GetVisibleAbilityDisplayMasters();
        }

        /// <summary>
        /// 表示対象内容を更新します。
        /// </summary>
        public void Reflesh()
        {
            // Snapshot of unlocked determiners taken at rebuild time; later unlocks reach the list
            // through OnUnlockInformationChanged.
            var unlockInfoSet =
                new HashSet<ValiantSkinDeterminer>(_groupModel.GetUnlockValiantSkinSet());

            // Items from all group masters are grouped by template and skin id, and only the first
            // item of each group is kept, so ToDictionary never meets a duplicate key. For
            // example, two items with template 5 and skin 2 leave only the one met first.
            Dictionary<ValiantSkinDeterminer, ValiantSkuGroupItem> itemByDeterminer =
                _groupModel
                    .ValiantSkuGroupMasters
                    .SelectMany(x => x.Items)
                    .GroupBy(x => new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId))
                    .ToDictionary(x => x.Key, x => x.FirstOrDefault());

            // Entries are ordered by TemplateId, then SkinId, for example (3,1),(2,5),(2,1)
            // becomes (2,1),(2,5),(3,1). Determiners without a matching item are dropped, so the
            // array can be shorter than the match list, and it is empty rather than null when
            // nothing matches.
            ContentModels =
                _groupModel
                    .GetValiantSkinDeterminersFromAbilityCodes(Condition.SelectedHeroAbilityType, Condition.AbilityCodes.ToArray())
                    .OrderBy(x => x.TemplateId)
                    .ThenBy(x => x.SkinId)
                    .Select(x =>
                    {
                        var item = itemByDeterminer.GetValueOrDefault(x);
                        return item == null ? null : new ChargeCoinShopHeroContentModel(item, unlockInfoSet.Contains(x));
                    })
                    .Where(x => x != null)
                    .ToArray();
        }

        /// <summary>
        /// オーナー割り当て直後のハンドラです。
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // The subscription is added to Disposables so it ends with this model; the cast throws
            // InvalidCastException if UnlockInformations does not implement the interface.
            this.Disposables.Add(
                ((INotifyItemChanged<ValiantTemplateUnlockInfo>)_groupModel.ValiantModel.UnlockInformations)
                    .Changed.Subscribe(x => OnUnlockInformationChanged(x)));
        }

        /// <summary>
        /// 解除済みテンプレート情報の通知のハンドラです。
        /// </summary>
        private void OnUnlockInformationChanged(IInventoryItemChangedArg<ValiantTemplateUnlockInfo> arg)
        {
            // Unlocking a template covers its template-only determiner and each of its skins. Only
            // entries whose Key is in that set are touched, and they are only set to unlocked,
            // never back to locked.
            var determiners = new HashSet<ValiantSkinDeterminer>(CreateValiantSkinDeterminers(arg.Item));
            foreach (ChargeCoinShopHeroContentModel item in this.ContentModels)
            {
                if (determiners.Contains(item.Key))
                {
                    item.UpdateContentModel(isUnlocked: true);
                }
            }
        }

        /// <summary>
        /// テンプレート情報に紐づくEnumerable&lt;ValiantSkinDeterminer&gt;を作成するメソッドです。
        /// </summary>
        private static IEnumerable<ValiantSkinDeterminer> CreateValiantSkinDeterminers(ValiantTemplateUnlockInfo info)
        {
            // The template-only determiner comes first, then one per skin id; a null skin list
            // yields only the first. For example, template 7 with skins 1 and 2 yields (7), (7,1),
            // (7,2).
            yield return new ValiantSkinDeterminer(info.TemplateMasterId);
            if (info.SkinTemplateIds == null)
            {
                yield break;
            }
            foreach (var skinId in info.SkinTemplateIds)
            {
                yield return new ValiantSkinDeterminer(info.TemplateMasterId, skinId);
            }
        }

        /// <summary>
        /// 指定されたアイテムの詳細ダイアログモデルを作成します。
        /// </summary>
        public ChargeCoinShopValiantDetailDialogModel CreateChargeCoinShopValiant(ValiantSkuGroupItem item)
        {
            return _groupModel.CreateChargeCoinShopValiant(item);
        }

        /// <summary>
        /// Reads the charge coin held now.
        /// </summary>
        public Func<long> GetChargeCoinDelegate
        {
            // Returns a delegate that reads the balance each time it is called, so callers get the
            // current value rather than a snapshot.
            get { return () => _groupModel.PaymentModel.ChargeCoin.Item.Value; }
        }

        /// <summary>
        /// Reflesh orders the results by hero id (then skin), ascending.
        /// </summary>
        public ItemSortType SortItem
        {
            get { return ItemSortType.Id; }
        }

        /// <summary>
        /// Always false, matching the ascending order Reflesh produces.
        /// </summary>
        public bool IsDesc
        {
            get { return false; }
        }

    }
}
