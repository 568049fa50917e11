/*
 * Backs the ability-unlock tab by turning the group model's SKU group masters into accordion
 * sections and rebuilding them when unlock information changes. The set of unlocked hero and skin
 * keys is fetched once from the group model and then only grows as unlock events arrive. Each
 * rebuild splits every master's items into locked ones, which stay in that master's section, and
 * unlocked ones, which are gathered into one trailing section. View position and search condition
 * are stored on the group model rather than here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms.Payment;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// チャージコインショップ -> 能力開放 Tab
    /// </summary>
    public class ChargeCoinShopValiantPageModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs ChargeCoinProperty = new PropertyChangedEventArgs(nameof(ChargeCoin));
        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));

        struct NotifyRecord
        {
            public long ChargeCoin;
            public ChargeCoinShopAccordionContentModel[] ContentModels;
        }

        NotifyRecord _value;

        ChargeCoinShopGroupModel _groupModel = null;
        PaymentModel _model = null;
        /// <summary>
        /// Every accordion built by GroupContentModels reads this set, which is passed to the
        /// section constructor.
        /// </summary>
        HashSet<ValiantSkinDeterminer> _unlockedKeySet = null;

        public ChargeCoinShopValiantPageModel(ChargeCoinShopGroupModel groupModel)
        {
            _groupModel = groupModel;
            _model = groupModel.PaymentModel;
            _unlockedKeySet = _groupModel.GetUnlockValiantSkinSet();
            ContentModels = GroupContentModels().ToArray();
        }

        /// <summary>
        /// チャージ可能クリスタル
        /// </summary>
        public long ChargeCoin
        {
            get { return _value.ChargeCoin; }
            set { SetProperty(ref _value.ChargeCoin, value, ChargeCoinProperty); }
        }

        /// <summary>
        /// チャージコインショップの能力開放アコーディオンコンテンツ
        /// </summary>
        public ChargeCoinShopAccordionContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public String TorvatraChargeUrl
        {
            get
            { return _groupModel.Config.TorvatraChargeUrl; }
        }

        /// <summary>
        /// ValiantSkuGroupMaster を ContentModels に変換する
        /// </summary>
        IEnumerable<ChargeCoinShopAccordionContentModel> GroupContentModels()
        {
            var groups = _groupModel.ValiantSkuGroupMasters;
            var unlockList = new List<ValiantSkuGroupItem>();

            foreach (var group in groups)
            {
                // The lookup splits items by whether their key is in the unlocked set; indexing a
                // key with no items yields an empty sequence, so a group with no unlocked or no
                // locked items needs no special case.
                var lookupedItems = group.Items.ToLookup(x =>
                {
                    var determiner = new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId);
                    return _unlockedKeySet.Contains(determiner);
                });

                unlockList.AddRange(lookupedItems[true]);
                // The master's Items is overwritten with the locked subset, so the section built
                // next sees only locked items.
                group.Items = lookupedItems[false].ToArray();

                yield return new ChargeCoinShopAccordionContentModel(_unlockedKeySet, group);
            }

            // This section is always yielded last, even when unlockList is empty, so the result
            // has one more section than there are masters.
            yield return ChargeCoinShopAccordionContentModel.CreateUnlockContentModel(unlockList);
        }

        /// <summary>
        /// アビリティ説明かつ MasterType ごとにグルーピングされている DataModel を取得する
        /// </summary>
        public Dictionary<HeroAbilityType, IEnumerable<AbilityDisplayMaster>> GetVisibleAbilityDisplayMasters()
        {
            return _groupModel.GetVisibleAbilityDisplayMasters();
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Disposables.Add(_model.ChargeCoin.SubscribeItemChanged(x => ChargeCoin = x.Value));
            // Both subscriptions are added to Disposables so they are released on detaching.
            Disposables.Add(_groupModel.ValiantModel.UnlockInformations.Changed.Subscribe(x => OnUnlockInformationChanged(x)));
        }

        /// <summary>
        /// ポップアップ出力ヘルパー
        /// </summary>
        public ChargeCoinShopValiantDetailDialogModel CreateChargeCoinShopValiant(ValiantSkuGroupItem item)
        {
            return _groupModel.CreateChargeCoinShopValiant(item);
        }

        void OnUnlockInformationChanged(IInventoryItemChangedArg<ValiantTemplateUnlockInfo> arg)
        {
            // A HashSet drops duplicate keys from the event before they are merged; keys are only
            // added to the unlocked set, never removed.
            var inc = new HashSet<ValiantSkinDeterminer>(
                CreateValiantSkinDeterminers(arg.Item));

            foreach (var item in inc)
            {
                _unlockedKeySet.Add(item);
            }

            // Replacing the whole array recreates every section and hero content model rather than
            // updating them through UpdateContentModel.
            ContentModels = GroupContentModels().ToArray();
        }

        static IEnumerable<ValiantSkinDeterminer> CreateValiantSkinDeterminers(
            ValiantTemplateUnlockInfo info)
        {
            // The hero-level key comes first. When SkinTemplateIds is null only that key is
            // produced; for skins 3 and 7 the result is the hero key plus two skin keys.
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

        #region アコーディオン 開閉状態管理

        /// <summary>
        /// The value is kept on the group model, so it lasts as long as that model does rather than
        /// this page model.
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.ChargeCoinShopValiantPageViewPosition; }
            set { _groupModel.ChargeCoinShopValiantPageViewPosition = value; }
        }
        #endregion

        /// <summary>
        /// The search condition, kept on the group model like the search result page's.
        /// </summary>
        public HeroAbilityFilterCondition Condition
        {
            get { return _groupModel.HeroAbilityFilterCondition; }
            set { _groupModel.HeroAbilityFilterCondition = value; }
        }

        /// <summary>
        /// The condition of the search just made.
        /// </summary>
        public HeroAbilityFilterCondition FilterdCondition
        {
            // This property is write-only; assigning it writes through Condition to the group
            // model.
            set { Condition = value; }
        }

        /// <summary>
        /// Reads the charge coin the page shows.
        /// </summary>
        public Func<long> GetChargeCoinDelegate
        {
            // The lambda reads ChargeCoin each time it is called, so callers see the current
            // value, not the one at creation.
            get { return () => ChargeCoin; }
        }

        /// <summary>
        /// The lists of this tab are ordered by hero id, ascending.
        /// </summary>
        public ItemSortType SortItem
        {
            get { return ItemSortType.Id; }
        }

        public bool IsDesc
        {
            get { return false; }
        }
    }
}
