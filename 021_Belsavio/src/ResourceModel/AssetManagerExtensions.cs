/*
 * Static extension methods that turn ids, names and enum values into asset paths and load them
 * through the AssetManager's per-category resource providers, and that work out which resource
 * infos must be fetched before use. Every loader builds a relative path such as "Thumbnail/" plus
 * a padded id and hands it to one of four private helpers that wrap
 * ResourceProviderExtensions.LoadAsync. The page-to-background table is used for picking a page
 * background and also for deciding which background resources the startup download keeps. The
 * resource-info half pairs an ignore regex with that table for the startup set, and walks drama
 * actions, BGM, SE, voice and hero data to list the infos each feature needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.Expedition;
using Belsavio.Pages.Field;
using Belsavio.Pages.Gallery;
using Belsavio.Pages.Inventory;
using Belsavio.Pages.Others;
using Belsavio.Pages.PointShop;
using Belsavio.Pages.Prison;
using Belsavio.Pages.Rankings;
using Belsavio.Pages.Research;
using Belsavio.Pages.Shop;
using Belsavio.Pages.Smithy;
using Belsavio.Pages.SmithyCombineEnhancer;
using Belsavio.Pages.SmithyCombineMaterial;
using Belsavio.Pages.Soldier;
using Belsavio.Pages.TreasureBox;
using Belsavio.Pages.Valiant;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Resource;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.ResourceModel
{
    /// <summary>
    /// AssetManager 拡張クラスです。
    /// </summary>
    public static class AssetManagerExtensions
    {
        #region アセット

        #region Alliance

        /// <summary>
        /// Loads one Sprite by passing the path and a loader lambda over rp.LoadAsync&lt;Sprite&gt;
        /// to ResourceProviderExtensions.LoadAsync; every single-sprite getter below goes through
        /// here.
        /// </summary>
        static Task<Sprite> LoadSpriteAsync(
                this IResourceProvider rp, string path)
        {
            return ResourceProviderExtensions.LoadAsync<Sprite>(path, x => rp.LoadAsync<Sprite>(x));
        }

        /// <summary>
        /// Loads every Sprite stored under an atlas path with rp.LoadAllAsync, so atlas getters
        /// return the whole sprite set and callers pick sprites out of it themselves.
        /// </summary>
        static Task<IEnumerable<Sprite>> LoadSpritesAsync(
                this IResourceProvider rp, string path)
        {
            return ResourceProviderExtensions.LoadAsync<IEnumerable<Sprite>>
                (path, x => rp.LoadAllAsync<Sprite>(x));
        }

        /// <summary>
        /// Texture2D counterpart of LoadSpriteAsync, used for full-size images, banners,
        /// backgrounds and report textures.
        /// </summary>
        static Task<Texture2D> LoadTexture2DAsync(
                this IResourceProvider rp, string path)
        {
            return ResourceProviderExtensions.LoadAsync<Texture2D>(path, x => rp.LoadAsync<Texture2D>(x));
        }

        /// <summary>
        /// GameObject counterpart, used for prefabs such as buildings, field cells, drama actors
        /// and effects; the caller decides whether to instantiate the result.
        /// </summary>
        static Task<GameObject> LoadGameObjectAsync(
                this IResourceProvider rp, string path)
        {
            return ResourceProviderExtensions.LoadAsync<GameObject>(path, x => rp.LoadAsync<GameObject>(x));
        }

        /// <summary>
        /// アライアンスミッションの市章を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        // Alliance/AllianceMissionIconAtlas
        public static Task<IEnumerable<Sprite>> GetAllianceMissionIconsAsync(
            this AssetManager assetManager)
        {
            // The atlas name is relative to the Alliance provider, so the full asset lives under
            // Alliance/AllianceMissionIconAtlas as the comment above says.
            return assetManager.Alliance.LoadSpritesAsync
                ("AllianceMissionIconAtlas");
        }

        /// <summary>
        /// アライアンスミッションのUI画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        public static Task<IEnumerable<Sprite>> GetAllianceMissionUIAsync(
            this AssetManager assetManager)
        {
            // Loads the whole UI atlas in one go; no id is involved.
            return assetManager.Alliance.LoadSpritesAsync
                ("AllianceMissionUIAtlas");
        }

        /// <summary>
        /// アライアンスシンボル画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Sprite> GetAllianceSymbolsAsync(
            this AssetManager assetManager, int imageId)
        {
            // The id is padded to an explicit width of 5 here, unlike most loaders, which use
            // ToZeroPadding's default width, so symbol files follow a naming width of their own.
            var name = "Symbol/" + imageId.ToZeroPadding(5);
            return assetManager.Alliance.LoadSpriteAsync(name);
        }

        /// <summary>
        /// アライアンスユーザーアイコンを取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        public static Task<IEnumerable<Sprite>> GetAllianceUserIconsAsync(
            this AssetManager assetManager)
        {
            // Same atlas pattern as the mission icons, from the Alliance provider.
            return assetManager.Alliance.LoadSpritesAsync
                ("AllianceUserIconAtlas");
        }

        #endregion Alliance

        #region Background

        /// <summary>
        /// 背景画像 > ページの対応表
        /// </summary>
        static readonly Dictionary<string, int> PageName_BackgroundImageNameTable = 
                new Dictionary<string, int>
            {
                // アライアンス
                { typeof(AlliancePage).ToString(),
                    (int)BackgroundName.Alliance },
                { typeof(AllianceMissionPage).ToString(),
                    (int)BackgroundName.Alliance },

                // アライアンス戦
                { typeof(AllianceOperationDetailPage).ToString(),
                    (int)BackgroundName.Alliance },
                { typeof(AllianceOperationRallyAttackDetailPage).ToString(),
                    (int)BackgroundName.Alliance },
                { typeof(AllianceOperationReceivedRallyAttackPage).ToString(),
                    (int)BackgroundName.Alliance },
                { typeof(AllianceOperationSentRallyAttackPage).ToString(),
                    (int)BackgroundName.Alliance },

                // 兵士管理
                { typeof(SoldierPage).ToString(),
                    2 },
                
                // 鍛治工房
                { typeof(SmithyPage).ToString(),
                    4 },

                // 鍛冶工房 > 装備強化素材所持数一覧
                { typeof(SmithyCombineEnhancerSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 属性強化348素材所持数一覧
                { typeof(SmithyCombineMaterialSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 装備作成 > 素材装備選択ページ
                { typeof(SmithyCraftEquipmentSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 装備作成 > 素材装備選択ページ
                { typeof(SmithyCraftEquipmentSeriesItemSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 系譜進化画面 > 系譜進化素材・装備一括選択ページ
                { typeof(SmithyEquipmentSeriesSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 系譜進化画面 > スキル引き継ぎ・装備一括選択ページ
                { typeof(SmithyUpgradeEquipmentRecipeSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 装備所持数一覧
                { typeof(SmithyInventoryEquipmentSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 装備作成 > 装備絞り込み画面
                { typeof(SmithyCraftEquipmentFilteredSelectionPage).ToString(),
                    4 },
                    
                // 鍛冶工房 > 系譜進化 > 装備絞り込み画面
                { typeof(SmithyEquipmentEvolutionFilteredSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 系譜進化画面 > 素材装備選択ページ
                { typeof(SmithyEquipmentEvolutionMaterialSelectionPage).ToString(),
                    4 },

                // 鍛冶工房 > 系譜進化画面 > スキル引継装備選択ページ
                { typeof(SmithyEquipmentEvolutionSelectionPage).ToString(),
                    4 },

                { typeof(SmithyInventoryEquipmentFilteredSelectionPage).ToString(),
                    4 },
                // 収容施設
                { typeof(PrisonPage).ToString(),
                    5 },
                { typeof(ValiantCapturedPage).ToString(),
                    5 },

                // ポイント交換所
                { typeof(PointShopPage).ToString(),
                    7 },

                // ショップ
                { typeof(ShopPage).ToString(),
                    7 },

                // 研究所
                { typeof(ResearchPage).ToString(),
                    8 },
                { typeof(ResearchTreePage).ToString(),
                    8 },

                // ヴァリアント
                { typeof(ValiantFriendshipPointStoryPage).ToString(),
                    9 },
                { typeof(ValiantSealedPage).ToString(),
                    9 },
                { typeof(ValiantSkillTreePage).ToString(),
                    9 },
            
                // ミッション
                { CustomBackgroundNames.MissionPagePlayerMission.ToString(),
                    (int)BackgroundName.PlayerMission },
                { CustomBackgroundNames.MissionPageQuest.ToString(),
                    (int)BackgroundName.Quest },
                { CustomBackgroundNames.MissionPageGalleryQuest.ToString(),
                    (int)BackgroundName.GalleryQuest },

                // ライブラリ
                { typeof(TreasureBoxInventoryPage).ToString(),
                    10 },
                { typeof(ValiantSelectionPage).ToString(),
                    10 },

                // 他プレイヤー情報
                { typeof(OthersWorldSelectionPage).ToString(),
                    (int)BackgroundName.Field },

                // クリスタルキャッスル
                { CustomBackgroundNames.CrystalCastlePage.ToString(),
                    14 },
                { CustomBackgroundNames.CrystalCastlePageColosseum.ToString(),
                    (int)BackgroundName.Colosseum },
                { CustomBackgroundNames.CrystalCastleWishPage.ToString(),
                    15 },
                { CustomBackgroundNames.CrystalCastleWishPageColosseum.ToString(),
                    48 },
                { CustomBackgroundNames.CrystalCastleEffectiveTitleListPage.ToString(),
                    15 },
                { CustomBackgroundNames.CrystalCastleEffectiveTitleListPageColosseum.ToString(),
                    48 },

                // 野戦病院
                { CustomBackgroundNames.HospitalPageForOffense.ToString(),
                    3 },
                { CustomBackgroundNames.HospitalPageForDefense.ToString(),
                    29 },

                // 所持アイテム一覧
                { typeof(InventoryPage).ToString(),
                    22 },

                // クエスト・ミッション
                { typeof(GalleryPage).ToString(),
                    (int)BackgroundName.GalleryQuest },

                // ランキング
                { typeof(RankingPage).ToString(),
                    (int)BackgroundName.GalleryQuest },

                // 防衛ユニット選択
                { typeof(SoldierForDefensePage).ToString(),
                    29 },

                // 上空戦力遠征
                { typeof(ExpeditionPage).ToString(),
                    46 },
                
                // ヴァリアント
                { typeof(ValiantPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantConfirmationPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantOthersPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantSkinSelectionPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantSummonPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantEquipmentSuiteSwapPage).ToString(),
                    (int)BackgroundName.Valiant },
                { typeof(ValiantEquipmentSuiteSymbolSelectionPage).ToString(),
                    (int)BackgroundName.Valiant },
            };

        /// <summary>
        /// 背景画像名一覧
        /// </summary>
        public enum BackgroundName
        {
            /// <summary>
            /// These numbers are background image ids, not ordinal positions;
            /// ToPageBackgroundImageName returns them and GetPageBackgroundTextureAsync pads them
            /// into a file name.
            /// </summary>
            Alliance = 1,
            Watchtower = 6,
            Field = 12,
            Colosseum = 47,
            Valiant = 10000,
            HeroSelection = 10001,
            /// <summary>
            /// PlayerMission, Quest and GalleryQuest share the value 28, so all three map to the
            /// same background image; only the int cast is used, never the member name.
            /// </summary>
            PlayerMission = 28,
            Quest = 28,
            GalleryQuest = 28,
        }

        /// <summary>
        /// カスタム背景画像名
        /// </summary>
        public enum CustomBackgroundNames
        {
            /// <summary>
            /// Members are turned into table keys by ToString, which yields the member name, so
            /// renaming a member changes the key that IBackgroundName implementations must return.
            /// </summary>
            MissionPagePlayerMission,
            MissionPageQuest,
            MissionPageGalleryQuest,

            CrystalCastlePage,
            CrystalCastlePageColosseum,

            CrystalCastleEffectiveTitleListPage,
            CrystalCastleEffectiveTitleListPageColosseum,

            CrystalCastleWishPage,
            CrystalCastleWishPageColosseum,

            HospitalPageForOffense,
            HospitalPageForDefense,

            /// <summary>
            /// QuestPage has no entry in PageName_BackgroundImageNameTable, so a lookup with this
            /// name falls back to 0.
            /// </summary>
            QuestPage,
        }

        /// <summary>
        /// システムサムネイル画像名
        /// </summary>
        public enum SystemThumbnailName
        {
            /// <summary>
            /// Values are explicit, so casting a member to int gives exactly these numbers.
            /// </summary>
            CrystalCastle = 3,
            Colosseum = 4,
            DummyValiant = 5,
            MissingUser = 6,
            TroopsSkin = 7,
        }

        /// <summary>
        /// ページから背景画像名を取得します。
        /// </summary>
        /// <returns>The page background image name.</returns>
        /// <param name="page">Page.</param>
        /// <param name="dataContext">dataContext</param>
        /// <typeparam name="TPage">The 1st type parameter.</typeparam>
        public static int ToPageBackgroundImageName<TPage>(
            this TPage page, object dataContext) 
            where TPage : TaskNavigation.Behaviours.PageViewBase
        {
            // Stays 0 when no table entry matches, because TryGetValue writes default(int) on a
            // miss.
            var backgroundImageName = 0;
            // A data context that implements IBackgroundName overrides the page type, which lets
            // one page class show different backgrounds, for example the hospital page choosing
            // between its offense and defense entries.
            var backgroundName = dataContext as IBackgroundName;
            // Type.ToString gives the namespace-qualified type name, which matches the keys built
            // with typeof(...).ToString() in the table; for example a HospitalPageForDefense
            // context resolves to 29.
            var pageType = 
                backgroundName != null ? backgroundName.BackgroundName : page.GetType().ToString();
            // The return value of TryGetValue is ignored on purpose: a miss just leaves the 0 that
            // callers receive.
            PageName_BackgroundImageNameTable.TryGetValue(pageType, out backgroundImageName);
            return backgroundImageName;
        }

        /// <summary>
        /// 背景画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetPageBackgroundTextureAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Background file names are only the padded id, with no subfolder, relative to the
            // Background provider.
            return assetManager.Background.LoadTexture2DAsync(
                imageId.ToZeroPadding());
        }

        #endregion Background

        #region Banner
        
        /// <summary>
        /// WWW経由の バナー画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        /// <param name="type">対象の画像の種類</param>
        public static Task<Texture2D> GetWWWBannerTextureAsync(
            this AssetManager assetManager, int imageId, WWWBannerTextureType type)
        {
            // The enum member name becomes the folder, so a type renamed in WWWBannerTextureType
            // changes the folder that is requested.
            var path = 
                $"{type.ToString()}/{imageId.ToZeroPadding()}";
            return assetManager.Banner.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// WWW経由の アイコン画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        /// <param name="type">対象の画像の種類</param>
        public static Task<Texture2D> GetWWWIconTextureAsync(
            this AssetManager assetManager, int imageId, WWWIconTextureType type)
        {
            // Icons are looked up under the Banner provider as well, with the same
            // type-folder/padded-id layout as banners.
            var path = 
                $"{type.ToString()}/{imageId.ToZeroPadding()}";
            return assetManager.Banner.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// Takes a caller-built path verbatim, for banners whose names do not follow the type/id
        /// pattern.
        /// </summary>
        public static Task<Texture2D> GetBannerTextureAsync(
            this AssetManager assetManager, string path)
        {
            return assetManager.Banner.LoadTexture2DAsync(path);
        }
        #endregion Banner
        #region Boost

        /// <summary>
        /// ブーストカテゴリアイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        // Boost/BoostCategoryIconAtlas
        public static Task<IEnumerable<Sprite>> GetBoostCategoryIconAsync(
            this AssetManager assetManager)
        {
            // Loads the full boost category atlas from the Boost provider.
            return assetManager.Boost.LoadSpritesAsync
                ("BoostCategoryIconAtlas");
        }

        #endregion Boost

        #region City

        /// <summary>
        /// 街の地面PrefabのGameObjectを取得します。
        /// </summary>
        public static Task<GameObject> GetCityGroundPrefabAsync(
            this AssetManager assetManager)
        {
            // Fixed path with no parameters, so each call asks for the same ground prefab.
            return assetManager.City.LoadGameObjectAsync("Ground/CityGround");
        }

        /// <summary>
        /// 建物のGameObjectを取得します。
        /// </summary>
        /// <param name="assetName">アセット名</param>
        public static Task<GameObject> GetBuildingGameObjectAsync(
            this AssetManager assetManager, string assetName)
        {
            // The asset name is appended as given, with no padding or case change, so it must
            // match the file name under Building.
            return assetManager.City.LoadGameObjectAsync(
                "Building/" + assetName);
        }

        /// <summary>
        /// 建物ポップアップのアイコン画像を取得します。
        /// </summary>
        public static Task<IEnumerable<Sprite>> GetBuildingPopupStateIconsAsync(
            this AssetManager assetManager)
        {
            // The two constants are joined at compile time into a single path inside the City
            // provider.
            const string path = "BuildingPopupStateIcon/" +
                                "BuildingPopupStateIconAtlas";
            return assetManager.City.LoadSpritesAsync(path);
        }

        /// <summary>
        /// 街上の建物のサムネイルを取得します。
        /// </summary>
        /// <param name="assetName">アセット名</param>
        public static Task<Sprite> GetCityBuildingThumbnailAsync(
            this AssetManager assetManager, string assetName)
        {
            // Thumbnails are keyed by the same asset name as the building prefabs, but under their
            // own folder.
            var path = "BuildingThumbnail/" + assetName;
            return assetManager.City.LoadSpriteAsync(path);
        }

        /// <summary>
        /// NPCメッセージ画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetCityNpcMessageIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // NPC message icons use an explicit 3-character padding width instead of the default.
            var path = "NpcMessageIcon/" + imageId.ToZeroPadding(3);
            return assetManager.City.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 住人のPrefabのGameObjectを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<GameObject> GetCityWalkerPrefabAsync(
            this AssetManager assetManager, int imageId)
        {
            // Walker prefabs are keyed by padded id and loaded as GameObjects rather than sprites.
            var path = "Walker/" + imageId.ToZeroPadding();
            return assetManager.City.LoadGameObjectAsync(path);
        }

        #endregion City

        #region Common

        /// <summary>
        /// アライアンス記念称号の市章を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Sprite> GetAllianceMemorialTitleIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Padded to 5 like the alliance symbols; the user memorial icon below uses the same
            // width.
            var path = "AllianceMemorialTitleIcon/" + imageId.ToZeroPadding(5);
            return assetManager.Common.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 建物アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">asset name</param>
        public static Task<Sprite> GetBuildingIconAsync(
            this AssetManager assetManager, string assetName)
        {
            // Name-keyed rather than id-keyed; the path sits under the Common provider, not under
            // City.
            var path = "BuildingIcon/" + assetName;
            return assetManager.Common.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 有効称号画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetEffectiveTitleIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Uses the default padding width, unlike the two memorial title icons in this region.
            var path = "EffectiveTitleIcon/" + imageId.ToZeroPadding();
            return assetManager.Common.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 職種アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">asset name</param>
        public static Task<Sprite> GetJobIconAsync(
            this AssetManager assetManager, string assetName)
        {
            // Asset name appended verbatim under JobIcon in the Common provider.
            var path = "JobIcon/" + assetName;
            return assetManager.Common.LoadSpriteAsync(path);
        }

        /// <summary>
        /// パラメーターアイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">asset name</param>
        public static Task<Sprite> GetParameterIconAsync(
            this AssetManager assetManager, string assetName)
        {
            // Asset name appended verbatim under ParameterIcon in the Common provider.
            var path = "ParameterIcon/" + assetName;
            return assetManager.Common.LoadSpriteAsync(path);
        }

        /// <summary>
        /// ユーザー記念称号の市章を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Sprite> GetUserMemorialTitleIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Matches the 5-wide padding of the alliance memorial icon above.
            var path = "UserMemorialTitleIcon/" + imageId.ToZeroPadding(5);
            return assetManager.Common.LoadSpriteAsync(path);
        }

        #endregion Common

        /// <summary>
        /// Consumable thumbnails use the default padding width under the Consumable provider.
        /// </summary>
        public static Task<Sprite> GetConsumableThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Path is Thumbnail/ plus the padded id, the same layout used by several other
            // categories.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.Consumable.LoadSpriteAsync(path);
        }

        #region Controls

        /// <summary>
        /// ガイド矢印を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        public static Task<GameObject> GetGuideArrowAsync(
            this AssetManager assetManager)
        {
            // Loads the guide arrow prefab by a fixed name from the Controls provider.
            return assetManager.Controls.LoadGameObjectAsync("GuideArrow");
        }

        #endregion Controls

        #region Drama

        /// <summary>
        /// ドラマのアクター定義 ファイル名を取得します。
        /// </summary>
        /// <param name="imageId">画像ID</param>
        static string GetDramaActorPrefabFileName(int imageId)
        {
            // Kept as a separate helper because GetActionResources and GetHeroResourceInfo prefix
            // the same name with "Drama/" to look up resource infos, so loading and download lists
            // stay in step.
            return "Actor/" + imageId.ToZeroPadding();
        }

        /// <summary>
        /// ドラマのアクターを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<GameObject> GetDramaActorPrefabAsync(
            this AssetManager assetManager, int imageId)
        {
            // Uses the shared file-name helper rather than building the path inline.
            var path = GetDramaActorPrefabFileName(imageId);
            return assetManager.Drama.LoadGameObjectAsync(path);
        }
        
        /// <summary>
        /// ドラマの画像定義ファイル名を取得します。
        /// </summary>
        /// <param name="imageId">画像ID</param>
        static string GetDramaImageFileName(int imageId)
        {
            // Shared with GetActionResources for ShowAnimation actions.
            return "Image/" + imageId.ToZeroPadding();
        }

        /// <summary>
        /// ドラマの画像定義を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<GameObject> GetDramaImagePrefabAsync(
            this AssetManager assetManager, int imageId)
        {
            // The prefab that is loaded is the same one whose resource info the ShowAnimation case
            // requests.
            var path = GetDramaImageFileName(imageId);
            return assetManager.Drama.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// ドラマのシーンエフェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">Asset名</param>
        public static Task<GameObject> GetDramaSceneEffectPrefabAsync(
            this AssetManager assetManager, string assetName)
        {
            // Scene effects are named, not numbered, and are not part of the drama resource lists
            // built below.
            var path = "Effect/Scene/" + assetName;
            return assetManager.Drama.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// ドラマのアクターエフェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">asset name</param>
        public static Task<GameObject> GetDramaActorEffectPrefabAsync(
            this AssetManager assetManager, string assetName)
        {
            // Actor effects are named as well and live under Effect/Actor in the Drama provider.
            var path = "Effect/Actor/" + assetName;
            return assetManager.Drama.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// Prefix shared by the slide-show loader and the Slideshow case of GetActionResources.
        /// </summary>
        const string DramaSlideShowPath = "SlideShow/";
        /// <summary>
        /// ドラマスライドショー画像パスを取得します。
        /// </summary>
        /// <param name="path">パス</param>
        static string GetDramaSlideShowFileName(string path)
        {
            // The caller's path is appended verbatim, so subfolders inside it are kept.
            return DramaSlideShowPath + path;
        }

        /// <summary>
        /// ドラマのスライドショー イメージを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="path">パス</param>
        public static Task<Texture2D> GetDramaSlideShowImageAsync(
            this AssetManager assetManager, string path)
        {
            // Slide-show images are loaded as Texture2D, not Sprite.
            return assetManager.Drama.LoadTexture2DAsync(
                GetDramaSlideShowFileName(path));
        }

        /// <summary>
        /// テロップスプライトのファイル名を取得します。
        /// </summary>
        /// <param name="imageId">画像ID</param>
        static string GetDramaTelopFileName(int imageId)
        {
            // Shared with the Telop case in GetActionResources.
            return "Telop/" + imageId.ToZeroPadding();
        }

        /// <summary>
        /// テロップスプライトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetDramaTelopSpriteAsync(
            this AssetManager assetManager, int imageId)
        {
            // Builds the path with the shared helper before loading through the Drama provider.
            var path = GetDramaTelopFileName(imageId);
            return assetManager.Drama.LoadSpriteAsync(path);
        }

        /// <summary>
        /// エモーションPrefabのファイル名を取得します。
        /// </summary>
        /// <param name="emotionType">emotionType</param>
        static string GetDramaEmotionFileName(EmotionType emotionType)
        {
            // The enum's numeric value, padded to a width of 3, names the file;
            // GetDramaEmotionResource reuses this for the resource lists.
            return "Emotion/" + ((int)emotionType).ToZeroPadding(3);
        }

        /// <summary>
        /// エモーションPrefabを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="emotionType">emotionType</param>
        public static Task<GameObject> GetEmotionPrefabAsync(
            this AssetManager assetManager, EmotionType emotionType)
        {
            // Loads the emotion prefab whose file name GetDramaEmotionFileName derives from the
            // enum value.
            var path = GetDramaEmotionFileName(emotionType);
            return assetManager.Drama.LoadGameObjectAsync(path);
        }

        #endregion Drama

        #region Enhancer

        /// <summary>
        /// 属性強化348画像(小)を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetEnhancerSmallThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Small thumbnails and normal thumbnails of the same id sit in separate folders of the
            // Enhancer provider.
            var path = "SmallThumbnail/" + imageId.ToZeroPadding();
            return assetManager.Enhancer.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 属性強化348画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetEnhancerTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Texture variant of the Enhancer image; PreloadEnhancerTextureAsync drives this
            // method.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.Enhancer.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// 属性強化348画像を取得する
        /// </summary>
        /// <returns>属性強化348画像</returns>
        /// <param name="assetManager">対象のAssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetEnhancerThumbnailAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Sprite thumbnail under Thumbnail/ in the Enhancer provider.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.Enhancer.LoadSpriteAsync(path);
        }

        #endregion

        #region Equipment

        /// <summary>
        /// 装備部位アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        // Equipment/EquipmentPartIconAtlas
        public static Task<IEnumerable<Sprite>> GetEquipmentPartIconAsync(
            this AssetManager assetManager)
        {
            // Loads the equipment part atlas as a whole.
            return assetManager.Equipment.LoadSpritesAsync
                ("EquipmentPartIconAtlas");
        }
        
        /// <summary>
        /// 装備画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetEquipmentTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // PreloadEquipmentTextureAsync uses this method to warm the texture.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.Equipment.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// 装備画像を取得します。
        /// </summary>
        /// <param name="assetManager">assetManager.</param>
        /// <param name="imageId">image identifier.</param>
        public static Task<Sprite> GetEquipmentThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Returns a Sprite, while GetEquipmentTextureAsync returns the full Texture2D of the
            // same id.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.Equipment.LoadSpriteAsync(path);
        }

        #endregion Equipment

        #region Expedition

        /// <summary>
        /// バナー画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetExpeditionBannerTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Expedition banners are stored per padded id in the Expedition provider.
            var path = "Banner/" + imageId.ToZeroPadding();
            return assetManager.Expedition.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// 作戦目的アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetExpeditionDestinationIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Destination icons are single sprites per id under DestinationIcon.
            var path = "DestinationIcon/" + imageId.ToZeroPadding();
            return assetManager.Expedition.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 作戦目的UI画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        // Expedition/ExpeditionDestinationUIAtlas
        public static Task<IEnumerable<Sprite>> GetExpeditionDestinationUISpriteAsync(
            this AssetManager assetManager)
        {
            // Loads the destination UI atlas from the Expedition provider.
            return assetManager.Expedition.LoadSpritesAsync
                ("ExpeditionDestinationUIAtlas");
        }

        /// <summary>
        /// 結果レポート画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">AssetName</param>
        public static Task<Texture2D> GetExpeditionReportTextureAsync(
            this AssetManager assetManager, string assetName, CancellationToken ct)
        {
            // Report textures are name-keyed rather than id-keyed.
            var path = "Report/" + assetName;
            // The token is checked only in the success continuation, so the load itself runs to
            // the end; if cancellation was requested meanwhile, ThrowIfCancellationRequested
            // raises OperationCanceledException instead of returning the texture.
            return assetManager.Expedition.LoadTexture2DAsync(path).OnSuccess(t =>
            {
                ct.ThrowIfCancellationRequested();
                return t;
            });
        }

        /// <summary>
        /// 航空地図オブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<GameObject> GetExpeditionAreaGameObjectAsync(
            this AssetManager assetManager, int imageId)
        {
            // Area prefabs are id-keyed under Area/.
            var path = "Area/" + imageId.ToZeroPadding();
            return assetManager.Expedition.LoadGameObjectAsync(path);
        }
        #endregion Expedition

        #region Field

        /// <summary>
        /// フィールド・地面画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        // Field/FieldGround/FieldGroundAtlas
        public static Task<IEnumerable<Sprite>> GetFieldGroundsAsync(
                this AssetManager assetManager, WorldType type = 0)
        {
            // Normal worlds use the root folder, while any other world type adds a folder named
            // after the enum member, for example "FieldGround/<type>/FieldGroundAtlas".
            var prefix = type == WorldType.Normal 
                ? string.Empty 
                : type.ToString() + "/";
            // The prefix sits between FieldGround/ and the atlas name, so the format string
            // decides where the world folder goes.
            var path = string.Format(
                "FieldGround/{0}FieldGroundAtlas", prefix);
            return assetManager.Field.LoadSpritesAsync(path);
        }

        /// <summary>
        /// 入手可能ボスタイプ用ボスオブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="info">FieldCellBossImageInfo</param>
        public static Task<GameObject> GetFieldBossGameObjectAsync(
            this AssetManager assetManager, FieldCellBossImageInfo info,
            CancellationToken ct)
        {
            // 入手可能ボスかつ、ボスタイプごとの画像対応必要時
            var prefix = info.WorldType != WorldType.Normal &&
                         info.BossType == FieldBossType.Huntable
                ? info.WorldType.ToString() + "/"
                : string.Empty;
            // The world-type folder is used only for huntable bosses outside the Normal world; any
            // other boss, in any world, loads from FieldBoss/ directly.
            var path = string.Format(
                "FieldBoss/{0}{1}", prefix, info.ImageId.ToZeroPadding());
            // As with the report textures, cancellation is checked only after the prefab has
            // loaded.
            return assetManager.Field.LoadGameObjectAsync(path).OnSuccess(g =>
            {
                ct.ThrowIfCancellationRequested();
                return g;
            });
        }

        /// <summary>
        /// クリスタルキャッスルを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        /// <param name="type">プレイヤー別画像切り替え時の切り替え用</param>
        public static Task<GameObject> GetCrystalCastleAsync(
            this AssetManager assetManager, int imageId, WorldType type)
        {
            // Same world-type folder rule as the field ground atlas, placed before the padded id.
            var prefix = type == WorldType.Normal
                ? string.Empty
                : type.ToString() + "/";
            var path = string.Format(
                "CrystalCastle/{0}{1}", prefix, imageId.ToZeroPadding());
            return assetManager.Field.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// 障害物オブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">assetManager</param>
        /// <param name="imageId">障害物画像ID</param>
        /// <param name="type">ワールドタイプ</param>
        public static Task<GameObject> GetObstacleObjectAsync(
            this AssetManager assetManager, int imageId, WorldType type)
        {
            // Obstacles follow the same world folder rule, with the padded id as the file name.
            var prefix = type == WorldType.Normal
                ? string.Empty
                : type.ToString() + "/";
            var path = string.Format(
                    "Obstacle/{0}{1}", prefix, imageId.ToZeroPadding());
            return assetManager.Field.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// マーチユニット用のオブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<GameObject> GetFieldMarchGameObjectAsync(
            this AssetManager assetManager, int imageId)
        {
            // March units have no world-type variant and are always loaded from FieldMarch/.
            var path = "FieldMarch/" + imageId.ToZeroPadding();
            return assetManager.Field.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// フィールドセルオブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">対象のアセット名</param>
        public static Task<GameObject> GetFieldCellGameObjectAsync(
            this AssetManager assetManager, string assetName, 
            WorldType worldType)
        {
            // Field cells are name-keyed but still take the world-type folder when the world is
            // not Normal.
            var prefix = worldType == WorldType.Normal
                ? string.Empty
                : worldType.ToString() + "/";
            var path = string.Format(
                    "FieldCell/{0}{1}", prefix, assetName);
            return assetManager.Field.LoadGameObjectAsync(path);
        }

        /// <summary>
        /// フィールドエフェクト用のオブジェクトを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="assetName">対象のアセット名</param>
        /// <param name="worldType"></param>
        public static Task<GameObject> GetFieldEffectGameObjectAsync(
            this AssetManager assetManager, string assetName, 
            WorldType worldType)
        {
            // Field effects use the same world folder rule as field cells.
            var prefix = worldType == WorldType.Normal
                ? string.Empty
                : worldType.ToString() + "/";
            var path = string.Format(
                    "FieldEffect/{0}{1}", prefix, assetName);
            return assetManager.Field.LoadGameObjectAsync(path);
        }
        #endregion Field

        #region FieldBoss

        /// <summary>
        /// ボスバナー画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetFieldBossBannerAsync(
            this AssetManager assetManager, int imageId)
        {
            // Banner path inside the FieldBoss provider; PreloadFieldBossBannerAsync drives this
            // method.
            var path = "Banner/" + imageId.ToZeroPadding();
            return assetManager.FieldBoss.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// ボスタイプアイコン画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetFieldBossTypeIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Boss type icons are one sprite per padded id.
            var path = "BossTypeIcon/" + imageId.ToZeroPadding();
            return assetManager.FieldBoss.LoadSpriteAsync(path);
        }

        /// <summary>
        /// ボス画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetFieldBossTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Full boss texture; PreloadFieldBossTextureAsync uses this method.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.FieldBoss.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// ボスサムネイル画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetFieldBossThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Sprite thumbnail of the boss under Thumbnail/.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.FieldBoss.LoadSpriteAsync(path);
        }
        #endregion FieldBoss

        #region Hero

        /// <summary>
        /// ヘッダー画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetHeroHeaderTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Hero header textures are id-keyed under Header/.
            var path = "Header/" + imageId.ToZeroPadding();
            return assetManager.Hero.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// ヴァリアント画像(大)を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetHeroLargeThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Large, small and unlock thumbnails of one hero id live in three sibling folders.
            var path = "LargeThumbnail/" + imageId.ToZeroPadding();
            return assetManager.Hero.LoadSpriteAsync(path);
        }

        /// <summary>
        /// ヴァリアント画像(小)を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetHeroSmallThumbnailAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Small thumbnail variant under SmallThumbnail/.
            var path = "SmallThumbnail/" + imageId.ToZeroPadding();
            return assetManager.Hero.LoadSpriteAsync(path);
        }

        /// <summary>
        /// ヴァリアント解放画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetHeroUnlockThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Unlock thumbnail variant under UnlockThumbnail/.
            var path = "UnlockThumbnail/" + imageId.ToZeroPadding();
            return assetManager.Hero.LoadSpriteAsync(path);
        }

        #endregion Hero

        #region LoginBonus

        /// <summary>
        /// Login bonus title images are named only by the padded id, at the root of the LoginBonus
        /// provider.
        /// </summary>
        public static Task<Texture2D> GetLoginBonusTitleTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            return assetManager.LoginBonus.LoadTexture2DAsync(imageId.ToZeroPadding());
        }

        #endregion LoginBonus

        #region Material

        /// <summary>
        /// 素材画像を取得する
        /// </summary>
        /// <returns>素材画像</returns>
        /// <param name="assetManager">対象のAssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetMaterialTextureAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Texture variant, loaded by PreloadMaterialTextureAsync.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.Material.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// 素材画像(小)を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Sprite> GetMaterialThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // Sprite thumbnail variant under Thumbnail/ in the Material provider.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.Material.LoadSpriteAsync(path);
        }

        #endregion Material

        #region Movie

        /// <summary>
        /// Fixed movie names; each property returns a constant string and can be passed to
        /// GetMovieResourceInfo, which prefixes it with "Movie/".
        /// </summary>
        public static string PromotionMovieName { get { return "promotion"; } }

        public static string OpeningMovieName { get { return "opening"; } }

        public static string SummonedMovieName { get { return "summon"; } }

        public static string Promotion2MovieName { get { return "promotion2"; } }

        public static string Opening2MovieName { get { return "opening2"; } }

        /// <summary>
        /// バナー画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Texture2D> GetMovieBannerTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Movie banners are id-keyed under Banner/ in the Movie provider.
            var path = "Banner/" + imageId.ToZeroPadding();
            return assetManager.Movie.LoadTexture2DAsync(path);
        }

        #endregion Movie

        #region Notification

        /// <summary>
        /// お知らせアイコンを取得する
        /// </summary>
        /// <param name="assetManager">対象のAssetManager</param>
        // Notification/NotificationIconAtlas
        public static Task<IEnumerable<Sprite>> GetNotificationIconAsync(
            this AssetManager assetManager)
        {
            // Loads the notification icon atlas as a whole.
            return assetManager.Notification.LoadSpritesAsync
                ("NotificationIconAtlas");
        }

        /// <summary>
        /// お知らせ画像を取得する
        /// </summary>
        /// <param name="assetManager">対象のAssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetNotificationTextureAsync(
            this AssetManager assetManager, int imageId)
        {
            // Notification textures are id-keyed under Texture/.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.Notification.LoadTexture2DAsync(path);
        }

        #endregion Notification

        #region Quest

        /// <summary>
        /// クエストアイコンを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        // Quest/QuestIconAtlas
        public static Task<IEnumerable<Sprite>> GetQuestIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Loads the whole quest icon atlas from the Quest provider.
            return assetManager.Quest.LoadSpritesAsync
                ("QuestIconAtlas");
        }

        #endregion Quest

        #region Research

        /// <summary>
        /// 研究アビリティノード画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetAbilityNodeIconsAsync(
            this AssetManager assetManager, int imageId)
        {
            // Loads a single sprite per node id from NodeIcon/.
            var path = "NodeIcon/" + imageId.ToZeroPadding();
            return assetManager.Research.LoadSpriteAsync(path);
        }

        // Research/ResearchTreeIconAtlas
        public static Task<IEnumerable<Sprite>> GetResearchTreeIconsAsync(
            this AssetManager assetManager)
        {
            // Research tree icons are one atlas shared by all callers.
            return assetManager.Research.LoadSpritesAsync
                ("ResearchTreeIconAtlas");
        }

        // Research/ValiantSkillTreeIconAtlas
        public static Task<IEnumerable<Sprite>> GetValiantSkillTreeIconsAsync(
            this AssetManager assetManager)
        {
            // Loads the valiant skill tree atlas from the same Research provider.
            return assetManager.Research.LoadSpritesAsync
                ("ValiantSkillTreeIconAtlas");
        }

        #endregion Research

        #region SideMenu

        public static Task<GameObject> GetSideMenuSaleIconPrefabAsync(
            this AssetManager assetManager, int imageId)
        {
            // Sale icons are prefabs, not sprites, keyed by padded id.
            var path = "Sale/" + imageId.ToZeroPadding();
            return assetManager.SideMenu.LoadGameObjectAsync(path);
        }

        //SideMenu/WorldAbilityIconAtlas
        public static Task<IEnumerable<Sprite>> GetSideMenuWorldAbilityIconAsync(
            this AssetManager assetManager)
        {
            // Loads the world ability atlas from the SideMenu provider.
            return assetManager.SideMenu.LoadSpritesAsync
                ("WorldAbilityIconAtlas");
        }

        #endregion SideMenu

        #region Smithy

        /// <summary>
        /// 制作報告画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="assetName">対象のアセット名</param>
        public static Task<Texture2D> GetSmithyCraftReportTextureAsync(
            this AssetManager assetManager, string assetName, CancellationToken ct)
        {
            // Name-keyed craft report texture, with cancellation checked after loading as in the
            // expedition report.
            var path = "Report/" + assetName;
            return assetManager.Smithy.LoadTexture2DAsync(path).OnSuccess(t =>
            {
                ct.ThrowIfCancellationRequested();
                return t;
            });
        }
        #endregion Smithy

        #region Soldier

        /// <summary>
        /// 兵士画像を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Texture2D> GetSoldierTextureAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Full soldier texture under Texture/.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.Soldier.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// 兵士画像(小)を取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetSoldierThumbnailAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Sprite thumbnail of the soldier under Thumbnail/.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.Soldier.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 兵種アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        // Soldier/SoldierIconAtlas
        public static Task<IEnumerable<Sprite>> GetSoldierTypeIconsAsync(
            this AssetManager assetManager)
        {
            // Type icons and tier icons both come from SoldierIconAtlas, so the two getters return
            // the same sprite set and callers choose sprites by name.
            return assetManager.Soldier.LoadSpritesAsync
                ("SoldierIconAtlas");
        }

        /// <summary>
        /// 兵階アイコンを取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        // Soldier/SoldierIconAtlas
        public static Task<IEnumerable<Sprite>> GetSoldierTierIconsAsync(
            this AssetManager assetManager) 
        {
            // Same atlas as GetSoldierTypeIconsAsync.
            return assetManager.Soldier.LoadSpritesAsync
                ("SoldierIconAtlas");
        }

        #endregion Soldier

        #region Startup

        /// <summary>
        /// ヴァリアント選択ページのヴァリアント立ち絵アトラス画像を取得りします。
        /// </summary>
        public static Task<IEnumerable<Sprite>> GetStartupHeroSelectionDetailSpritesAsync(
            this AssetManager assetManager, int imageId)
        {
            // Each hero id has its own atlas of detail sprites, loaded as a set.
            var path = "HeroSelection/Detail/" + imageId.ToZeroPadding();
            return assetManager.Startup.LoadSpritesAsync(path);
        }

        /// <summary>
        /// ヴァリアント選択ページの決定ボタン
        /// （サムネイル、ヴァリアント名、地位責任者名、武器名のセット）
        /// を取得りします。
        /// </summary>
        public static Task<Sprite> GetStartupHeroSelectionButtonSpriteAsync(
            this AssetManager assetManager, int imageId)
        {
            // A single button sprite per hero id under HeroSelection/Button/.
            var path = "HeroSelection/Button/" + imageId.ToZeroPadding();
            return assetManager.Startup.LoadSpriteAsync(path);
        }

        /// <summary>
        /// プリロードページの白黒背景画像を取得します。
        /// </summary>
        public static Task<Texture2D> GetStartupPreloadBackgroundAsync(
            this AssetManager assetManager, int imageId)
        {
            // Preload backgrounds are textures keyed by padded id.
            var path = "Preload/" + imageId.ToZeroPadding();
            return assetManager.Startup.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// タイトルのロゴ画像を取得します。
        /// </summary>
        public static Task<Sprite> GetStartupTitleLogoSpriteAsync(
            this AssetManager assetManager)
        {
            // Fixed path with no parameters.
            var path = "Title/TitleLogo";
            return assetManager.Startup.LoadSpriteAsync(path);
        }
        #endregion Startup

        #region Terrain

        public static Task<byte[]> GetTerrainDataAsync(
            this AssetManager assetManager, int terrainId)
        {
            // Unlike the slash-separated paths elsewhere, the padded id is appended straight to
            // "Terrain" with no separator.
            var path = "Terrain" + terrainId.ToZeroPadding();
            // Raw bytes are loaded directly through the provider's LoadAsync<byte[]>, bypassing
            // the four private helpers.
            return assetManager.Terrain.LoadAsync<byte[]>(path);
        }

        #endregion Terrain

        #region Thumbnail

        /// <summary>
        /// リソースのサムネイルを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="code">ParameterCode</param>
        public static Task<Sprite> GetResourceThumbnailAsync(
            this AssetManager assetManager, ParameterCode code)
        {
            // The numeric value of the ParameterCode, padded, names the file.
            var path = "Resource/" + code.Value.ToZeroPadding();
            return assetManager.Thumbnail.LoadSpriteAsync(path);
        }

        /// <summary>
        /// 報酬プランのサムネイルを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="type">RewardPlanType</param>
        public static Task<Sprite> GetRewardPlanTypeThumbnailAsync(
            this AssetManager assetManager, RewardPlanType type)
        {
            // The enum member name, not its number, names the file, so renaming a RewardPlanType
            // member changes the path.
            var path = "RewardPlanType/" + type.ToString();
            return assetManager.Thumbnail.LoadSpriteAsync(path);
        }

        /// <summary>
        /// システムのサムネイルを取得します。
        /// </summary>
        /// <param name="assetManager">対象のAssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetSystemThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // The int id is padded with the default width under System/.
            var path = "System/" + imageId.ToZeroPadding();
            return assetManager.Thumbnail.LoadSpriteAsync(path);
        }

        public static Task<Sprite> GetThumbnailGradeSpriteAsync(
            this AssetManager assetManager, int grade, 
            ThumbnailBase.GradeSpriteType type)
        {
            // The grade is padded to width 2 and the sprite type's member name is the folder,
            // giving UI/Grade/<type>/<grade>.
            var path = 
                $"UI/Grade/{type.ToString()}/{grade.ToZeroPadding(2)}";
            return assetManager.Thumbnail.LoadSpriteAsync(path);
        }

        public static Task<Sprite> GetThumbnailLevelSpriteAsync(
            this AssetManager assetManager, int level,
            ThumbnailBase.GradeSpriteType type)
        {
            // Same layout as grades, with the level under UI/Level/<type>/.
            var path = 
                $"UI/Level/{type.ToString()}/{level.ToZeroPadding(2)}";
            return assetManager.Thumbnail.LoadSpriteAsync(path);
        }

        public static Task<GameObject> GetThumbnailEffectObjectAsync(
            this AssetManager assetManager, int level)
        {
            // Effect prefabs are keyed only by the level, padded to width 2.
            var path = 
                $"UI/Effect/{level.ToZeroPadding(2)}";
            return assetManager.Thumbnail.LoadGameObjectAsync(path);
        }

        #endregion Thumbnail

        #region TreasureBox

        /// <summary>
        /// ゲート画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Texture2D> GetTreasureBoxTextureAsync(
            this AssetManager assetManager, int imageId) 
        {
            // TreasureBox textures are id-keyed under Texture/.
            var path = "Texture/" + imageId.ToZeroPadding();
            return assetManager.TreasureBox.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// ゲートサムネイル画像を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">対象の画像ID</param>
        public static Task<Sprite> GetTreasureBoxThumbnailAsync(
            this AssetManager assetManager, int imageId) 
        {
            // Sprite thumbnail variant under Thumbnail/.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.TreasureBox.LoadSpriteAsync(path);
        }

        #endregion TreasureBox

        #region Common
        /// <summary>
        /// ユーザーサムネイルを取得します。
        /// </summary>
        /// <param name="assetManager">AssetManager</param>
        /// <param name="imageId">画像ID</param>
        public static Task<Sprite> GetUserThumbnailAsync(
            this AssetManager assetManager, int imageId)
        {
            // User thumbnails come from the User provider even though this sits in a Common
            // region.
            var path = "Thumbnail/" + imageId.ToZeroPadding();
            return assetManager.User.LoadSpriteAsync(path);
        }
        #endregion Common

        #region Valiant

        /// <summary>
        /// ヴァリアント育成確認画像を取得します。
        /// </summary>
        public static Task<Texture2D> GetValiantLevelupTextureAsync(
            this AssetManager assetManager)
        {
            // Fixed path with no parameters in the Valiant provider.
            var path = "Levelup/ValiantLevelupText";
            return assetManager.Valiant.LoadTexture2DAsync(path);
        }

        /// <summary>
        /// スートシンボルアイコン一覧を取得します。
        /// </summary>
        /// <param name="assetManager">アセットマネージャ</param>
        /// <param name="imageId">画像ID</param>
        public static Task<IEnumerable<Sprite>> GetValiantSuiteSymbolIconAsync(
            this AssetManager assetManager, int imageId, 
            EquipmentSuiteSymbolCategoryType type)
        {
            // The path comes only from the symbol category, cast to int and padded to width 2, and
            // the whole atlas for that category is loaded.
            var path = "SuiteSymbol/" + ((int)type).ToZeroPadding(2);
            return assetManager.Valiant.LoadSpritesAsync(path);
        }

        #endregion Valiant

        #region Vip

        /// <summary>
        /// VIPアイコン(大）を取得します。
        /// </summary>
        public static Task<Sprite> GetVipIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Large VIP icons are id-keyed under Icon/.
            var path = "Icon/" + imageId.ToZeroPadding();
            return assetManager.Vip.LoadSpriteAsync(path);
        }

        /// <summary>
        /// VIPアイコン(小）を取得します。
        /// </summary>
        public static Task<Sprite> GetVipSmallIconAsync(
            this AssetManager assetManager, int imageId)
        {
            // Small VIP icons share ids with the large ones under SmallIcon/.
            var path = "SmallIcon/" + imageId.ToZeroPadding();
            return assetManager.Vip.LoadSpriteAsync(path);
        }

        #endregion Vip

        #endregion アセット

        #region リソース更新：削除対象リソースをIgnoreするためのRegex特性用

        /// <summary>
        /// Cache for IgnoreResourceRegex; null until its first read builds the pattern.
        /// </summary>
        private static Regex _ignoreResourceRegex = null;

        private static Regex IgnoreResourceRegex
        {
            get
            {
                // Built on first access and then reused, so the pattern list is read only once per
                // process.
                if (_ignoreResourceRegex == null)
                {
                    // Entries use "~" where asset paths use "/", because resource names are
                    // flattened that way; each is lowercased and anchored with "^", so only paths
                    // starting with one of these prefixes match.
                    var patternArray =
                        new string[] {
                            // リソース更新用無視リスト
                            "Drama~", // ドラマ画像・エフェクト
                            "Movie~", // ムービー
                            "Sounds~BGM~Drama~", // BGM・ドラマ
                            "Voice~",

                            // アライアンス
                            "Alliance~Symbol~",

                            // 共通画像
                            "Common~UserMemorialTitleIcon~", // ユーザー記念称号
                            "Common~AllianceMemorialTitleIcon~", // アライアンス記念称号

                            // 消費アイテム
                            "Consumable~",

                            // 属性強化348
                            "Enhancer~",

                            // 装備
                            "Equipment~",

                            // フィールド
                            "FieldBoss~",

                            // Hero
                            "Hero~LargeThumbnail~",
                            "Hero~SmallThumbnail~",
                            "Hero~UnlockThumbnail~",

                            // 素材
                            "Material~",

                            // 研究所
                            "Research~NodeIcon~",

                            // 書架
                            "TreasureBox~",

                            // ユーザー
                            "User~Thumbnail~",

                            // パラメータアイコン
                            "Common~ParameterIcon~",

                            // リソースサムネイル画像
                            "Thumbnail~Ui~Grade~",
                            "Thumbnail~RewardPlanType~",
                            "Thumbnail~Resource~",

                            // アイコン系
                            "Common~JobIcon~",
                            "Soldier~Texture~",
                            "Soldier~Thumbnail~",
                            "Thumbnail~System~",
                            "Field~Fieldmarch~",

                            "Hero~Header~", // スタート画面の素材

                            "Common~EffectiveTitleIcon~", // 有効称号アイコン

                            "Notification~Texture~", // 連絡更新の一部

                            "Sidemenu~Sale~", // セール

                            "Common~BuildingIcon~", // 施設アイコン
                            "City~Building~", // 施設
                            "City~BuildingThumbnail~", // 施設サムネイル
                            "City~Walker~", // NPC

                            "Field~FieldBoss~", // ボス

                            "Banner~Announcement~", //「お知らせ」に使用
                            "Banner~DocumentItem~", //「お知らせ」-「全て見る」に使用
                            "Banner~EquipmentSeries~", //「お知らせ」-「系譜進化画面」に使用
                            "Banner~Report~", //「お知らせ」戦闘報告書に使用
                            "Banner~Small~", // ライブラリ・作戦に使用
                            "Banner~RankingEventIcon~", // ランキングイベントアイコンバナー
                            "Banner~RankingEvent~", // ランキングイベント開催中バナー
                            "Banner~WarEventIcon~",   // イベント戦アイコンバナー
                            "Banner~WorldAbilityIcon~", // ライブラリのムービー画像

                            "LoginBonus~", // ログインボーナス

                            "Banner~ChargeCoinShop~",     // チャージコインショップのバナー
                            "Sounds~Se~",  // SE
                        }.Select(x => "^" + x.ToLower()).ToArray();

                    // Joins the anchored prefixes into one alternation, for example
                    // "^drama~|^movie~", so a single IsMatch tests all of them.
                    var pattern = string.Join("|", patternArray);
                    // The regex is case-sensitive, so it matches only when GetResourcePath yields
                    // lowercase text, like the lowercased prefixes.
                    _ignoreResourceRegex = new Regex(pattern);
                }
                return _ignoreResourceRegex;
            }
        }

        #endregion

        #region リソース更新用

        /// <summary>
        /// Filters out background resources that no page uses: infos that are not backgrounds pass
        /// through, and background infos are kept only if their name matches a value of
        /// PageName_BackgroundImageNameTable.
        /// </summary>
        static IEnumerable<IResourceInfo> GetRespectResources(
            IEnumerable<IResourceInfo> infos)
        {
            // Resource names are compared in lowercase with "~" separators, so the key becomes
            // "background~".
            var backgroundKey = "Background~".ToLower();

            // ResourceInfoにおける背景名は5桁ゼロ埋めの状態で返ってくるので文字列に変換しておく
            var respect = new HashSet<string>(
                PageName_BackgroundImageNameTable
                .Select(x => x.Value)
                .Distinct()
                .Select(y => backgroundKey + y.ToZeroPadding()));

            // Lazy iterator: nothing is filtered until the caller enumerates.
            foreach (var info in infos)
            {
                // リソースURLベースでPageName_BackgroundImageNameTableに、存在するかでチェック
                var startIndex = info.Url.LastIndexOf('/') + 1;
                // The name is the last URL segment without its extension; for
                // ".../background~00028.unity3d" it would be "background~00028". A URL with no "."
                // gives endIndex -1, a negative length, and Substring then throws
                // ArgumentOutOfRangeException.
                var endIndex = info.Url.LastIndexOf('.');
                var length = endIndex - startIndex;
                var name = info.Url.Substring(startIndex, length);

                // Non-background resources are always passed through.
                if (!name.Contains(backgroundKey))
                {
                    yield return info;
                }

                // Every respect entry contains "background~", so this test can only succeed when
                // the one above did not, and each info is yielded at most once.
                if (respect.Contains(name))
                {
                    yield return info;
                }
            }
        }
        /// <summary>
        /// Startup set: all resource infos minus those whose path matches the ignore regex, with
        /// duplicates removed, then with unused backgrounds dropped by GetRespectResources.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetStartupResourceInfos(
            this Models.ResourceModel resourceModel)
        {
            // Distinct relies on the equality defined by the IResourceInfo implementation.
            var a = resourceModel.ResourceInfos
                .Where(x => !(IgnoreResourceRegex).IsMatch(Models.ResourceModel.GetResourcePath(x))).Distinct();

            // The result is still lazy; the regex test and background check run on enumeration.
            return GetRespectResources(a);
        }
        /// <summary>
        /// Thin wrapper so the resource-list builders share one lookup; C# prefers an applicable
        /// instance method on ResourceModel over this extension, so the inner call does not bind
        /// back to this method.
        /// </summary>
        static IResourceInfo GetResourceInfo(
            this Models.ResourceModel resourceModel, string path)
        {
            var info = resourceModel.GetResourceInfo(path);
            return info;
        }

        /// <summary>
        /// Collects the resource infos a drama needs: per libretto, first those of its actions,
        /// then a voice and an emotion prefab for each talking actor's message.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetDramaResourceInfos(
            this Models.ResourceModel resourceModel, Drama drama, bool isVoiceEnabled)
        {
            // A drama without librettos yields nothing.
            if (drama.Librettos != null)
            {
                foreach (var libretto in drama.Librettos)
                {
                    // アクション演出
                    if (libretto.Actions != null)
                    {
                        foreach (var item in
                            GetActionResources(resourceModel, libretto.Actions))
                        {
                            yield return item;
                        }
                    }

                    // アクターのメッセージ
                    if (libretto.TalkActor != null)
                    {
                        // Messages are read in order, voice before emotion, so the output order
                        // follows the script.
                        foreach (var message in libretto.TalkActor.Messages)
                        {
                            // Voices are listed only when the caller enables them and the message
                            // names one; with voice disabled only emotion prefabs are listed.
                            if (!string.IsNullOrEmpty(message.VoiceName)
                                && isVoiceEnabled)
                            {
                                var key = "Voice/" + message.VoiceName;
                                var info = GetResourceInfo(resourceModel, key);
                                // Unknown keys give null from the model and are skipped rather
                                // than yielded.
                                if (info != null)
                                    yield return info;
                            }

                            // Null for a missing or None emotion, so no lookup happens in that
                            // case.
                            var emotionKey
                                = GetDramaEmotionResource(message.EmotionType);
                            if (!string.IsNullOrEmpty(emotionKey))
                            {
                                var info
                                    = GetResourceInfo(resourceModel, emotionKey);
                                if (info != null)
                                    yield return info;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each drama action to the resource it will load, building keys with the same
        /// file-name helpers the Drama loaders use, prefixed with "Drama/" where the asset sits in
        /// the Drama provider.
        /// </summary>
        static IEnumerable<IResourceInfo> GetActionResources(
            this Models.ResourceModel resourceModel, DramaAction[] actions)
        {
            foreach (var action in actions)
            {
                // Reset for every action; an action type with no case here leaves it empty and is
                // skipped by the check after the switch.
                var path = string.Empty;
                switch (action.Discriminator)
                {
                    // Actor prefab key, for example "Drama/Actor/" plus the padded image id.
                    case DramaActionType.ShowActor:
                        var c = (DramaActionShowActor)action;
                        path = "Drama/" + GetDramaActorPrefabFileName(
                                   c.ImageId);
                        break;

                    // Backgrounds are yielded directly from GetBackgroundResourceInfo and path
                    // stays empty, so the lookup after the switch does not run for them.
                    case DramaActionType.Background:
                        var b = (DramaActionBackground)action;
                        if (b.ImageId != null)
                        {
                            // This result is not checked for null before being yielded.
                            yield return GetBackgroundResourceInfo(
                                resourceModel, b.ImageId.Value);
                        }
                        break;

                    case DramaActionType.ShowAnimation:
                        var d = (DramaActionShowAnimation)action;
                        path = "Drama/" + GetDramaImageFileName(d.AnimationId);
                        break;

                    // BGM and SE keys are only set when a name is given; an empty name leaves path
                    // empty and the action adds nothing.
                    case DramaActionType.PlayBgm:
                        // BGM再生
                        var e = (DramaActionPlayBgm)action;
                        if (!string.IsNullOrEmpty(e.BgmName))
                        {
                            path = "Sounds/BGM/" + e.BgmName;
                        }
                        break;

                    case DramaActionType.PlaySe:
                        // SE再生
                        var f = (DramaActionPlaySe)action;
                        if (!string.IsNullOrEmpty(f.SeName))
                        {
                            path = "Sounds/SE/" + f.SeName;
                        }
                        break;

                    // The movie name is used as given, with no padding.
                    case DramaActionType.PlayMovie:
                        // ムービー再生
                        var g = (DramaActionPlayMovie)action;
                        path = "Movie/" + g.MovieName;
                        break;

                    // Every slide-show image is yielded as it is found, without a null check.
                    case DramaActionType.Slideshow:
                        // スライドショー
                        var i = (DramaActionSlideshow)action;
                        foreach (var imageName in i.ImageNames)
                        {
                            path = "Drama/" + GetDramaSlideShowFileName(
                                       imageName);
                            yield return GetResourceInfo(
                                resourceModel, path);
                        }
                        break;

                    case DramaActionType.Telop:
                        // テロップ（枠付き）
                        var j = (DramaActionTelop)action;
                        path = "Drama/" + GetDramaTelopFileName(j.ImageId);
                        break;

                    // Actor effects reuse the emotion prefab key, which may be null when the
                    // emotion is None or missing.
                    case DramaActionType.EffectActor:
                        // アクターエフェクト
                        var k = (DramaActionEffectActor)action;
                        path = GetDramaEmotionResource(k.EmotionType);
                        break;
                }
                // Empty or null paths mean the action needs no resource here.
                if (string.IsNullOrEmpty(path))
                    continue;
                // Shared lookup for the path-based cases; missing infos are dropped.
                var info = GetResourceInfo(resourceModel, path);
                if (info != null)
                    yield return info;
            }
        }

        /// <summary>
        /// 指定された感情タイプが必要とするリソース情報のパスを取得します。
        /// </summary>
        static string GetDramaEmotionResource(EmotionType? emotionType)
        {
            // 指定された感情タイプがなしの場合リソース情報は存在しない
            if (emotionType.HasValue &&
                emotionType.Value != EmotionType.None)
            {
                // Produces "Drama/Emotion/" plus the padded enum value, matching the path used by
                // GetEmotionPrefabAsync inside the Drama provider.
                return "Drama/" + GetDramaEmotionFileName(emotionType.Value);
            }
            // Callers treat null as no resource needed.
            return null;
        }
        #region Movies

        /// <summary>
        /// Returns the info for "Movie/" plus the name, or whatever the model returns when no such
        /// resource exists.
        /// </summary>
        public static IResourceInfo GetMovieResourceInfo(
            this Models.ResourceModel resourceModel, string movieName)
        {
            var key = "Movie/" + movieName;
            return GetResourceInfo(resourceModel, key);
        }

        #endregion Movies

        #region Sounds

        /// <summary>
        /// BGM key matches the one built for PlayBgm actions, so both paths find the same info.
        /// </summary>
        public static IResourceInfo GetBgmResourceInfo(
            this Models.ResourceModel resourceModel, string bgmName)
        {
            var key = "Sounds/BGM/" + bgmName;
            return GetResourceInfo(resourceModel, key);
        }

        public static IResourceInfo GetSeResourceInfo(
            this Models.ResourceModel resourceModel, SoundEffectNames seName)
        {
            // The SE enum's member name forms the key.
            var key = "Sounds/SE/" + seName;
            return GetResourceInfo(resourceModel, key);
        }

        /// <summary>
        /// Lists every resource whose flattened name begins with the BGM prefix.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetBgmResourceInfos(
            this Models.ResourceModel resourceModel)
        {
            var prefix = "Sounds/BGM/";
            return resourceModel.FilterByStartsWith(prefix);
        }

        public static IEnumerable<IResourceInfo> GetSeResourceInfos(
            this Models.ResourceModel resourceModel)
        {
            var prefix = "Sounds/SE/";
            return resourceModel.FilterByStartsWith(prefix);
        }
        
        /// <summary>
        /// The voice prefix has no trailing separator, so any name that starts with "voice"
        /// matches.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetVoiceResourceInfos(
            this Models.ResourceModel resourceModel)
        {
            var prefix = "Voice";
            return resourceModel.FilterByStartsWith(prefix);
        }

        /// <summary>
        /// Matches on the last URL segment, so only the file name part of the URL is compared.
        /// </summary>
        private static IEnumerable<IResourceInfo> FilterByStartsWith(
            this Models.ResourceModel resourceModel, string path)
        {
            // Converts the slash path to the flattened lowercase form, for example "Sounds/BGM/"
            // to "sounds~bgm~".
            path = path.Replace("/", "~").ToLower();
            foreach (var x in resourceModel.ResourceInfos)
            {
                // With no "/" in the URL the index is -1 and Remove(0, 0) keeps the whole URL as
                // the name.
                var index = x.Url.LastIndexOf("/");
                var name = x.Url.Remove(0, index + 1);
                // StartsWith here is culture-sensitive and case-sensitive, so the URL names must
                // already be lowercase to match the lowercased prefix.
                if (name.StartsWith(path))
                {
                    yield return x;
                }
            }
        }

        #endregion Sounds

        #region Audios
        /// <summary>
        /// Turns a resource URL back into the short audio name that the audio system expects, by
        /// undoing the "~" flattening and stripping the category prefix and the ".acb" extension.
        /// </summary>
        public static string GetAudioName(
            this IResourceInfo info, AudioCategory audioCategory)
        {
            // Keeps only the last URL segment before converting "~" back to "/".
            var lastUrl = info.Url.LastIndexOf("/");
            var audioName = info.Url.Remove(0, lastUrl + 1)
                                    .Replace("~", "/");
            // Other categories strip only "sounds/".
            var prefix = "Sounds/";      
            if (audioCategory == AudioCategories.Bgm)
                prefix += "BGM/";
            else if (audioCategory == AudioCategories.SoundEffect)
                prefix += "SE/";
            else if (audioCategory == AudioCategories.Voice)
                prefix = "Voice";

            // Example for BGM: "sounds~bgm~title.acb" becomes "sounds/bgm/title.acb", then
            // "title.acb", then "title". For Voice, "voice~a.acb" becomes "/a" and the Trim drops
            // the leading slash.
            audioName = audioName.Replace(prefix.ToLower(), string.Empty)
                                 .Replace(".acb", string.Empty)
                                 .Trim(new[] { '/' });
            return audioName;
        }
        #endregion Audios

        #region Background

        /// <summary>
        /// Shared by the Background case of GetActionResources; the key matches the layout
        /// GetPageBackgroundTextureAsync loads from the Background provider.
        /// </summary>
        public static IResourceInfo GetBackgroundResourceInfo(
            this Models.ResourceModel resourceModel, int imageId)
        {
            var path = "Background/" + imageId.ToZeroPadding();
            return GetResourceInfo(resourceModel, path);
        }

        #endregion Background

        #region Hero

        /// <summary>
        /// Lists the introduction voice, when voice is enabled and the template names one, followed
        /// by the hero's drama actor prefab.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetHeroResourceInfo(
            this Models.ResourceModel resourceModel, IValiantTemplate template,
            bool isVoiceEnabled)
        {
            // Neither yield here checks the lookup result for null.
            if (!string.IsNullOrEmpty(template.VoiceMaster.Introduction) &&
                isVoiceEnabled)
            {
                yield return GetResourceInfo(
                    resourceModel,
                    "Voice/" + template.VoiceMaster.Introduction);
            }

            // Uses the same actor file name as the ShowActor drama case, so a hero's actor and
            // drama actors resolve to identical keys.
            yield return GetResourceInfo(resourceModel, "Drama/" + GetDramaActorPrefabFileName(template.ImageId));

        }

        /// <summary>
        /// With voice disabled nothing is yielded; otherwise the voices from four groups of the
        /// hero's voice master are listed in turn.
        /// </summary>
        public static IEnumerable<IResourceInfo> GetTutorialResources(
            this Models.ResourceModel resourceModel, ValiantHero hero,
            bool isVoiceEnabled)
        {
            if (isVoiceEnabled)
            {
                // The hero must be a DataModels.Valiant; any other ValiantHero throws
                // InvalidCastException when enumeration reaches this line.
                var voiceMaster = ((DataModels.Valiant)hero).Template.VoiceMaster;
                // Concatenation keeps order and duplicates, so a voice listed in two groups
                // appears twice.
                var voicePaths = voiceMaster.Built.SelectMany(x => x.Voices)
                    .Concat(voiceMaster.Researched.SelectMany(x => x.Voices))
                    .Concat(voiceMaster.AcquiredReward.SelectMany(x => x.Voices))
                    .Concat(voiceMaster.LeveledUp.SelectMany(x => x.Voices));
                foreach (var path in voicePaths)
                {
                    var voicePath = "Voice/" + path;
                    // Each voice name is prefixed with "Voice/" and looked up without a null
                    // filter.
                    yield return GetResourceInfo(resourceModel, voicePath);
                }
            }
        }

        #endregion Hero

        #endregion リソース更新用
        #region Preload for PrelodableBaseView

        /// <summary>
        /// Wraps a load task so the caller gets a plain Task: an already-finished load completes
        /// straight away, and a pending one is handed to the consumer's ILoading so its completion
        /// is awaited through LoadingOn.
        /// </summary>
        private static Task PreloadAsync(
            IAssetConsumer consumer, Task tPreload)
        {
            // Passed to FireAndForget before the completion check; the returned task is built
            // afterwards.
            tPreload.FireAndForget();

            // Already completed, so there is nothing to wait for and no ILoading is fetched.
            if (tPreload.IsCompleted)
            {
                // Then with an empty body converts the load task into the plain Task that is
                // returned.
                return tPreload.Then(_ => {});
            }

            // Needs an ILoading in the consumer's data bag whenever the load is still pending.
            var loading = consumer.GetDataBagValue<ILoading>();
            return loading.LoadingOn(_ => tPreload.Then(_2 => {}));
        }

        /// <summary>
        /// AssetManager.Enhancer から Texture2D を取得します。
        /// </summary>
        public static Task PreloadEnhancerTextureAsync(
            this IAssetConsumer consumer, int imageId)
        {
            // Each preload method starts the load through the matching AssetManager getter, then
            // routes it through PreloadAsync.
            var t = consumer.GetAssetManager().GetEnhancerTextureAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        /// <summary>
        /// AssetManager.Equipment から Texture2D を取得します。
        /// </summary>
        public static Task PreloadEquipmentTextureAsync(
            this IAssetConsumer consumer, int imageId)
        {
            var t = consumer.GetAssetManager().GetEquipmentTextureAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        /// <summary>
        /// AssetManager.Material から Texture2D を取得します。
        /// </summary>
        public static Task PreloadMaterialTextureAsync(
            this IAssetConsumer consumer, int imageId)
        {
            var t = consumer.GetAssetManager().GetMaterialTextureAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        /// <summary>
        /// AssetManager.FieldBoss から Texture2D を取得します。
        /// </summary>
        public static Task PreloadFieldBossTextureAsync(
            this IAssetConsumer consumer, int imageId)
        {
            var t = consumer.GetAssetManager().GetFieldBossTextureAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        /// <summary>
        /// AssetManager.FieldBoss から Texture2D を取得します。
        /// </summary>
        public static Task PreloadFieldBossBannerAsync(
            this IAssetConsumer consumer, int imageId)
        {
            var t = consumer.GetAssetManager().GetFieldBossBannerAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        /// <summary>
        /// AssetManager.Banner から Texture2D を取得します。
        /// </summary>
        public static Task PreloadBannerTexturesAsync(
            this IAssetConsumer consumer, 
            WWWBannerTextureType type, 
            IEnumerable<int> imageIds)
        {
            // Select is lazy; the loads start when Task.WhenAll enumerates the sequence, one per
            // id.
            var ts = imageIds.Select(
                id => consumer.GetAssetManager().
                    GetWWWBannerTextureAsync(id, type));
            // The combined task completes only after every banner load finishes; with no ids it is
            // already complete and takes the no-loading path.
            return PreloadAsync(consumer, Task.WhenAll(ts));
        }

        /// <summary>
        /// AssetManager.Background から Texture2D を取得します。
        /// </summary>
        /// <returns>The page background texture async.</returns>
        /// <param name="consumer">Consumer.</param>
        /// <param name="imageId">Image identifier.</param>
        public static Task PreloadPageBackgroundTextureAsync(
            this IAssetConsumer consumer, int imageId)
        {
            var t = consumer.GetAssetManager().GetPageBackgroundTextureAsync(imageId);
            return PreloadAsync(consumer, t);
        }

        #endregion Preload for PrelodableBaseView
        
        #region SprteAtlas画像パスから画像扱いのパスに変えてサイズが大きいのをキャッシュしないように

        /// <summary>
        /// Maps an id to a numbered atlas holding count images: with count 64, ids 1 to 64 give
        /// "path_01" and 65 gives "path_02".
        /// </summary>
        private static string GetAtlasPath(this int imageId, string path, int count = 64)
        {
            // Integer division truncates toward zero, so ids 0 and 1 both land in atlas 1, while
            // -64 gives atlas 0.
            var atlasNumber = 1 + (imageId - 1) / count;
            return string.Format("{0}_{1}", path, atlasNumber.ToZeroPadding(2));
        }
        
        #endregion

        /// <summary>
        /// Makes the term definitions ready before the game's pages open. The I2 Localization stand-in reads its term
        /// table from its own shipped Resources on first use, so no package is left to load.
        /// </summary>
        public static Task LoadTermDefinition(this AssetManager assetManager)
        {
            // Returns an already completed task, so awaiting it finishes at once and loads
            // nothing.
            return Task.CompletedTask;
        }
    }
}
