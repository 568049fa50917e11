/*
 * Groups the coin shop pages around one GameModel: the page and dialog models are given this
 * object, and state kept here outlives each page instance (startup flag, shop mode, ability
 * filter, scroll positions). Valiant SKU groups are cut down to the template/skin pairs the
 * valiant model reports as visible. That filtered set then feeds both the ability lists offered
 * for searching and the lookup of pairs matching chosen ability codes. Hero abilities come from
 * template level masters and are tied to default-skin entries only. Core abilities come from
 * grouped core abilities keyed by template and skin.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.ChargeCoinShop
{
    public class ChargeCoinShopGroupModel
    {
        /// <summary>
        /// None is only reached through the constructor default; SwitchMode moves between Normal
        /// and Valiants and never returns to None.
        /// </summary>
        public enum Mode
        {
            None,
            Normal,
            Valiants,
        }

        readonly GameModel _game;

        public ChargeCoinShopGroupModel(GameModel game, bool isStartup = false, Mode mode = Mode.None)
        {
            _game = game;
            IsStartupNavigated = isStartup;
            ShopMode = mode;
        }

        /// <summary>
        /// The single null entry stands for the default skin, so every visible template also yields
        /// a determiner with no skin id alongside its visible skins.
        /// </summary>
        static readonly int?[] _defaultSkinId = new int?[] { null, };

        /// <summary>
        /// コインショップページ取得
        /// </summary>
        public ChargeCoinShopPageModel GetChargeCoinShop()
        {
            // A new page model is built on every call, so anything a page must keep between visits
            // is stored on this group rather than on the page.
            return new ChargeCoinShopPageModel(this);
        }

        /// <summary>
        /// ヴェリアントコインショップ一覧ページ取得
        /// </summary>
        public ChargeCoinShopValiantPageModel GetChargeCoinShopValiant()
        {
            return new ChargeCoinShopValiantPageModel(this);
        }

        /// <summary>
        /// ヴェリアント検索結果ページ取得
        /// </summary>
        public ChargeCoinShopValiantSearchResultPageModel GetChargeCoinShopValiantSearchResult()
        {
            return new ChargeCoinShopValiantSearchResultPageModel(this);
        }

        /// <summary>
        /// アプリ情報
        /// </summary>
        public ApplicationInfo ApplicationInfo
        {
            get { return _game.AppInfo; }
        }

        /// <summary>
        /// 課金データモデル
        /// </summary>
        public PaymentModel PaymentModel
        {
            get { return _game.Payment; }
        }

        /// <summary>
        /// ユーザー情報
        /// </summary>
        public INotifyItemChangedItem<Belsavio.DataModels.User> UserRepository
        {
            get { return _game.Repository.User; }
        }

        /// <summary>
        /// ヴェリアントモデル
        /// </summary>
        public ValiantModel ValiantModel
        {
            get { return _game.Valiant; }
        }

        /// <summary>
        /// Each unlock record yields a default-skin determiner for its template plus one per
        /// unlocked skin id; a null skin list yields only the default, e.g. template 5 with skins
        /// [11, 12] gives (5), (5, 11) and (5, 12).
        /// </summary>
        public HashSet<ValiantSkinDeterminer> GetUnlockValiantSkinSet()
        {
            var source = _game.Repository.ValiantTemplateUnlockInformations.Items
                .SelectMany(x => new[] { new ValiantSkinDeterminer(x.TemplateMasterId) }
                .Concat(x.SkinTemplateIds.EmptyIfNull().Select(skinId => new ValiantSkinDeterminer(x.TemplateMasterId, skinId))));
            return new HashSet<ValiantSkinDeterminer>(source);
        }

        /// <summary>
        /// スタートアップナビゲートかどうか
        /// </summary>
        internal bool IsStartupNavigated { get; private set; }

        /// <summary>
        /// サーバーコンフィグ
        /// </summary>
        internal GameConfig Config
        {
            get { return _game.Config; }
        }

        /// <summary>
        /// ストアモード
        /// </summary>
        public Mode ShopMode { get; private set; }

        /// <summary>
        /// ユーザーごと保有ヴェリアント情報インベントリ
        /// </summary>
        public IInventory<ValiantTemplateUnlockInfo> ValiantTemplateUnlockInfoInventory
        {
            get { return _game.Repository.ValiantTemplateUnlockInformations; }
        }

        /// <summary>
        /// ヘルプモデル
        /// </summary>
        public HelpModel HelpModel
        {
            get { return _game.Help; }
        }

        /// <summary>
        /// ヴェリアント一覧でのデータをベースにしたヴェリアント詳細ダイアログモデルを作成
        /// </summary>
        public ChargeCoinShopValiantDetailDialogModel CreateChargeCoinShopValiant(ValiantSkuGroupItem item)
        {
            return new ChargeCoinShopValiantDetailDialogModel(ValiantModel, ValiantTemplateUnlockInfoInventory, HelpModel, item);
        }

        /// <summary>
        /// This getter is an iterator, so every enumeration rebuilds the visible set and clones
        /// every group again; enumerating the result twice repeats all of that work.
        /// </summary>
        public IEnumerable<ValiantSkuGroupMaster> ValiantSkuGroupMasters
        {
            get
            {
                var visibleSource = _game.Valiant.GetVisibleValiantTemplateMasters(false)
                    .SelectMany(x =>
                    {
                        var visibleSkinIds = _game.Valiant.Hero.Item.GetVisibleSkinTemplates(x.TemplateMaster.Id).Select(s => s.SkinTemplateId);
                        // For a template with visible skins 11 and 12 this gives (id, null), (id,
                        // 11) and (id, 12).
                        return _defaultSkinId.Concat(visibleSkinIds)
                            .Select(s => new ValiantSkinDeterminer(x.TemplateMaster.Id, s));
                    });
                var visibleKeySet = new HashSet<ValiantSkinDeterminer>(visibleSource);
                foreach (var g in _game.Masters.ValiantSkuGroups)
                {
                    // Items is replaced on the clone, not on g, so the group from the masters
                    // keeps its full item list; groups with no visible items are still yielded,
                    // with an empty Items array.
                    var newGroup = g.DeepClone();
                    newGroup.Items = g.Items.Where(x => visibleKeySet.Contains(new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId))).ToArray();
                    yield return newGroup;
                }
            }
        }

        /// <summary>
        /// Collects every template/skin pair left in the filtered SKU groups, so search and ability
        /// lists only cover what the shop can show.
        /// </summary>
        private HashSet<ValiantSkinDeterminer> GetValiantSkinDeterminerSet()
        {
            return new HashSet<ValiantSkinDeterminer>(ValiantSkuGroupMasters
                .SelectMany(x => x.Items)
                .Select(x => new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId)));
        }

        /// <summary>
        /// 表示しているヴェリアントが保有しているキャラスロットとキーワードスロットのマスタを取得する。
        /// </summary>
        public Dictionary<HeroAbilityType, IEnumerable<AbilityDisplayMaster>> GetVisibleAbilityDisplayMasters()
        {
            // The set is built once here, but the queries below are lazy and are evaluated each
            // time a dictionary value is enumerated.
            var determiners = GetValiantSkinDeterminerSet();
            // Only default-skin entries are used because hero abilities are read from the
            // template's level masters, which do not depend on skin.
            var heroAbilityCodes = determiners
                .Where(x => x.IsDefaultSkin)
                .SelectMany(x => _game.Masters.GetValiantTemplate(x.TemplateId).LevelMasters)
                .Where(x => x.ValiantTemplateAbility != null)
                .SelectMany(x => x.GetValiantTemplateAbilities().EmptyIfNull().Select(a => a.Index));

            // Core ability groups are matched on the full template/skin key, so skin-specific
            // groups absent from the shop are skipped.
            var coreAbilityCodes = ValiantModel.Hero.Item.GetGroupedValiantCoreAbilities()
                .Where(x => determiners.Contains(x.Key))
                .SelectMany(x => x.SelectMany(a => a.Abilities))
                .Select(x => x.Index);

            // Only the Any entry removes duplicates; the CoreAbility and HeroAbility lists keep a
            // code once per occurrence.
            return new Dictionary<HeroAbilityType, IEnumerable<AbilityDisplayMaster>>
            {
                {HeroAbilityType.CoreAbility, coreAbilityCodes.Select(a => GetAbilityDisplayMaster(a)) },
                {HeroAbilityType.HeroAbility, heroAbilityCodes.Select(a => GetAbilityDisplayMaster(a)) },
                {HeroAbilityType.Any, coreAbilityCodes.Concat(heroAbilityCodes).Distinct().Select(a => GetAbilityDisplayMaster(a)) },
            };
        }

        /// <summary>
        /// 選択した条件を持つヴェリアントテンプレートのスキン情報を取得する。
        /// </summary>
        public IEnumerable<ValiantSkinDeterminer> GetValiantSkinDeterminersFromAbilityCodes(HeroAbilityType heroAbilityType, AbilityCode[] abilityCodes)
        {
            // Both branches wrap their results in a HashSet, which drops repeated determiners.
            var determinerSet = GetValiantSkinDeterminerSet();
            switch (heroAbilityType)
            {
                case HeroAbilityType.HeroAbility:
                    return new HashSet<ValiantSkinDeterminer>(GetValiantSkinDeterminatorsByHeroAbility(determinerSet, abilityCodes));
                case HeroAbilityType.CoreAbility:
                    return new HashSet<ValiantSkinDeterminer>(GetValiantSkinDeterminatorsByCoreAbility(determinerSet, abilityCodes));
                default:
                    // HeroAbilityType.Any and any other value are rejected here, even though
                    // GetVisibleAbilityDisplayMasters builds an Any list.
                    throw new ArgumentException("Argument heroAbilityType is not HeroAbilityType");
            }
        }

        /// <summary>
        /// 選択したヒーローアビリティを持つヴェリアントテンプレートのスキン情報を取得する。
        /// </summary>
        IEnumerable<ValiantSkinDeterminer> GetValiantSkinDeterminatorsByHeroAbility(
            HashSet<ValiantSkinDeterminer> determinerSet, AbilityCode[] abilityCodes)
        {
            var templates = determinerSet
                .Where(x => x.IsDefaultSkin)
                .Select(x => _game.Masters.GetValiantTemplate(x.TemplateId));
            foreach (var template in templates)
            {
                var templateAbilityCodes = new HashSet<AbilityCode>(template.LevelMasters
                    .Where(l => l.HasTemplateAbility)
                    .SelectMany(l => l.GetValiantTemplateAbilities().EmptyIfNull())
                    .Select(a => a.Index));
                // Hero search matches when any selected code is present: selecting [A, B] matches
                // a template that has only B. An empty selection matches nothing.
                if (abilityCodes.Any(a => templateAbilityCodes.Contains(a)))
                {
                    // Only the default-skin determiner is returned, so hero search results never
                    // name a specific skin.
                    yield return new ValiantSkinDeterminer(template.Id);
                }
            }
        }

        /// <summary>
        /// 選択したキーワードアビリティを持つヴェリアントテンプレートのスキン情報を取得する。
        /// </summary>
        IEnumerable<ValiantSkinDeterminer> GetValiantSkinDeterminatorsByCoreAbility(
            HashSet<ValiantSkinDeterminer> determinerSet, AbilityCode[] abilityCodes)
        {
            var groups = ValiantModel.Hero.Item.GetGroupedValiantCoreAbilities()
                .Where(x => determinerSet.Contains(x.Key));
            foreach (var group in groups)
            {
                var coreAbilityCodes = group.SelectMany(a => a.Abilities.Select(d => d.Index));
                // Core search needs every selected code: with [A, B] and a group holding only A,
                // the count is 1, not 2, so the group is skipped. An empty selection gives 0 == 0
                // and matches every group. The coreAbilityCodes query is lazy and is walked again
                // for each selected code.
                if (abilityCodes.Count(a => coreAbilityCodes.Contains(a)) == abilityCodes.Length)
                {
                    // The group key is returned as it stands, so core search results can name a
                    // specific skin.
                    yield return group.Key;
                }
            }
        }

        /// <summary>
        /// 能力マスタ取得
        /// </summary>
        public AbilityDisplayMaster GetAbilityDisplayMaster(AbilityCode code)
        {
            return _game.Masters.GetAbilityDisplay(code);
        }

        /// <summary>
        /// ヴェリアントコインページの検索条件
        /// </summary>
        public HeroAbilityFilterCondition HeroAbilityFilterCondition { get; set; }

        /// <summary>
        /// ヴェリアントコインページのスクロール位置
        /// </summary>
        public float? ChargeCoinShopValiantPageViewPosition { get; set; }

        /// <summary>
        /// ヴェリアント検索結果ページのスクロール位置
        /// </summary>
        public float? ChargeCoinShopValiantSearchResultPageViewPosition { get; set; }

        /// <summary>
        /// Turns the shop from the valiants to the normal items, or else to the valiants.
        /// </summary>
        public void SwitchMode()
        {
            // From None or Normal this goes to Valiants, and from Valiants it goes to Normal.
            ShopMode = ShopMode == Mode.Valiants ? Mode.Normal : Mode.Valiants;
        }
    }
}
