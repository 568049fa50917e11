/*
 * Builds one accordion section of the ability-unlock tab, holding one hero-or-skin content model
 * per distinct TemplateId and SkinTemplateId pair. The public constructor turns a group master
 * into a titled section, marking each entry unlocked by looking it up in a shared key set. The
 * static factory instead uses the private constructor to build the untitled section of items
 * already unlocked. ContentModels and IsExpanded live in one record and raise change notifications
 * through SetProperty, while the other properties are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// チャージコインショップ -> 能力開放 Tab -> アコーディオン 一つ分の DataModel
    /// </summary>
    public class ChargeCoinShopAccordionContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Exposes the private constructor to callers under a name that says which section it
        /// builds.
        /// </summary>
        public static ChargeCoinShopAccordionContentModel CreateUnlockContentModel(
            IEnumerable<ValiantSkuGroupItem> items)
        {
            return new ChargeCoinShopAccordionContentModel(items);
        }

        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));
        static readonly PropertyChangedEventArgs IsExpandedProperty = new PropertyChangedEventArgs(nameof(IsExpanded));

        struct NotifyRecord
        {
            public ChargeCoinShopHeroContentModel[] ContentModels;
            public bool IsExpanded;
        }

        NotifyRecord _value;

        /// <summary>
        /// 内容
        /// </summary>
        public ChargeCoinShopHeroContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        /// <summary>
        /// 開閉状態かどうか
        /// </summary>
        public bool IsExpanded
        {
            get { return _value.IsExpanded; }
            set { SetProperty(ref _value.IsExpanded, value, IsExpandedProperty); }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// 解放済みコンテンツかどうか
        /// </summary>
        public bool IsUnlockedGroup { get; private set; }

        public ChargeCoinShopAccordionContentModel(
            HashSet<ValiantSkinDeterminer> unlockedSet,
            ValiantSkuGroupMaster groupMaster)
        {
            GroupMaster = groupMaster;
            Title = groupMaster.Title;
            Description = groupMaster.Description;
            // The master decides whether the section starts open; later toggles go through
            // IsExpanded and notify the view.
            IsExpanded = groupMaster.IsDefaultExpanded;
            IsUnlockedGroup = false;

            // GroupBy keeps the order in which keys first appear, and only the first item of each
            // key is used; for items keyed 1/0, 1/0 and 2/5, two models result, one for 1/0 and
            // one for 2/5.
            ContentModels = groupMaster.Items
                .GroupBy(x => new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId))
                .Select(x =>
                {
                    return new ChargeCoinShopHeroContentModel(
                        x.First(),
                        unlockedSet.Contains(x.Key));
                })
                .ToArray();
        }

        ChargeCoinShopAccordionContentModel(IEnumerable<ValiantSkuGroupItem> items)
        {
            Title = String.Empty;
            Description = String.Empty;
            IsExpanded = true;
            IsUnlockedGroup = true;

            // Unlike the titled section, entries are sorted by hero id and then skin id, and every
            // one is built as unlocked; GroupMaster is never assigned on this path, so it stays
            // null.
            ContentModels = items.GroupBy(
                    x => new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId))
                .OrderBy(x => x.Key.TemplateId)
                .ThenBy(x => x.Key.SkinId)
                .Select(x =>
                {
                    return new ChargeCoinShopHeroContentModel(
                        x.First(),
                        true);
                })
                .ToArray();
        }

        /// <summary>
        /// The master of a titled group; null for the group of unlocked items.
        /// </summary>
        public ValiantSkuGroupMaster GroupMaster { get; private set; }
    }
}
