/*
 * Holds one hero or skin entry of an accordion and chooses the thumbnail model the view shows for
 * it. The constructor sets Key, Item and IsUnlocked, but no thumbnail exists until the first
 * attach runs UpdateContentModelInternal. After that, UpdateContentModel rebuilds the thumbnail
 * only when the unlocked state actually changes.
 */
using System.ComponentModel;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// チャージコインショップ -> 能力開放 Tab -> ヒーロー/スキン  DataModel
    /// </summary>
    public class ChargeCoinShopHeroContentModel : AttachableBase
    {
        struct NotifyRecord
        {
            public object ThumbnailModel;
        }

        static readonly PropertyChangedEventArgs ThumbnailModelProperty = new PropertyChangedEventArgs(nameof(ThumbnailModel));

        NotifyRecord _value;

        public object ThumbnailModel
        {
            get { return _value.ThumbnailModel; }
            set { SetProperty(ref _value.ThumbnailModel, value, ThumbnailModelProperty); }
        }

        /// <summary>
        /// ヒーロー + スキンを合わせてのユニークキー
        /// </summary>
        public ValiantSkinDeterminer Key { get; private set; }

        /// <summary>
        /// Valiant 減らした DataModel
        /// </summary>
        public ValiantSkuGroupItem Item { get; private set; }

        /// <summary>
        /// ヒーローマスタ
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster { get; private set; }

        /// <summary>
        /// 能力説明マスタ配列
        /// </summary>
        public AbilityDisplayMaster[] AbilityDisplayMasters { get; private set; }

        /// <summary>
        /// 開放済み status
        /// </summary>
        public bool IsUnlocked { get; private set; }

        /// <summary>
        /// Key is built from the same TemplateId and SkinTemplateId pair that the accordion groups
        /// by, so it compares equal to the matching entries of the unlocked key set.
        /// </summary>
        public ChargeCoinShopHeroContentModel(ValiantSkuGroupItem item, bool isUnlocked)
        {
            Key = new ValiantSkinDeterminer(item.TemplateId, item.SkinTemplateId);
            Item = item;
            IsUnlocked = isUnlocked;
        }

        /// <summary>
        /// The thumbnail is built lazily, so an entry that is never attached never creates one.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            UpdateContentModelInternal();
        }

        /// <summary>
        /// 開放済み状態を等の変化に合わせて更新する
        /// </summary>
        public void UpdateContentModel(bool isUnlocked)
        {
            // Returning early on an unchanged state keeps repeated calls from replacing the
            // thumbnail and raising a change notification.
            if (IsUnlocked == isUnlocked)
            {
                return;
            }

            IsUnlocked = isUnlocked;
            UpdateContentModelInternal();
        }

        /// <summary>
        /// There are three cases: an unlocked entry gets a plain hero thumbnail for the item's
        /// skin, and a locked entry gets a skin unlock thumbnail unless Key reports the default
        /// skin, in which case it gets a hero unlock thumbnail.
        /// </summary>
        void UpdateContentModelInternal()
        {
            if (IsUnlocked)
            {
                ThumbnailModel = new Views.Hero.HeroThumbnailContentModel(
                    Item.ValiantTemplateMaster,
                    Item.SkinTemplateId,
                    true);
            }
            else
            {
                // per skin
                if (Key.IsDefaultSkin == false)
                {
                    ThumbnailModel = new Common.Thumbnail.HeroSkinUnlockThumbnailContentModel(
                        Item.ValiantTemplateMaster.CreateValiantSkin(Item.SkinTemplateId));
                }
                else
                {
                    // per hero
                    ThumbnailModel = new Common.Thumbnail.HeroUnlockThumbnailContentModel(Item.ValiantTemplateMaster);
                }
            }
        }

        /// <summary>
        /// The key by which the detail dialog finds this hero or skin.
        /// </summary>
        public ValiantSkinDeterminer ID { get { return Key; } }
    }
}
