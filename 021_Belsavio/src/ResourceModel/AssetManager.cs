/*
 * Builds and hands out one resource provider per asset category, plus audio, play-list and movie
 * lookups. Each category property creates its provider on first read and keeps it in a backing
 * field. GetResourceProvider chains a language-specific path lookup over Unity Resources, puts a
 * buffer in front of it, and falls back to an asset-bundle package found through the resource
 * model. Audio and movie lookups check StreamingAssets first, then fall back to downloading into
 * the "AssetBundle" storage folder. Providers built without ignoreDispose are recorded, and
 * Dispose releases them; PreloadIterator also calls Dispose after a preload completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Loader;
using WelneLio.Loader.Unity;
using WelneLio.Resource;
using WelneLio.Resource.Unity;
using WelneLio.Resource.Cri;
using WelneLio.Storage;
using Belsavio.Models;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.ResourceModel
{
    /// <summary>
    /// アプリケーション内で使用される外部アセットを統合管理するクラスです。
    ///
    /// アセットの使用するときは「IResourceProvider」の拡張メソッドを使用してください。
    /// </summary>
    public class AssetManager : IDisposable
    {
        /// <summary>規定のサイズ</summary>
        private const int DefaultCapacity = 10;

        /// <summary>City 内で使用されるアセットのサイズ</summary>
        private const int CityResourceCapacity = 50;

        /// <summary>Field 内で使用されるアセットのサイズ</summary>
        private const int FieldResourceCapacity = 30;

        /// <summary>複数のアイテムをリストに表示するアセットのサイズ</summary>
        private const int ListedItemResourceCapacity = 50;

        /// <summary>
        /// Passed as the retry count to every RetryableResourceProvider built here, by both
        /// GetCriAudioResourceProvider and GetVoiceProvider.
        /// </summary>
        private const int AudioResourceRetryCount = 5;

        /// <summary>
        /// Folder names shared by the properties and the lookups. SoundPath and VoicePath also
        /// start cue-sheet paths such as "Voice/name.acb", and MoviePath starts "Movie/name.usm".
        /// </summary>
        public const string BackgroundPath = "Background";
        public const string DramaPath = "Drama";
        public const string SoundPath = "Sounds";
        public const string VoicePath = "Voice";
        public const string MoviePath = "Movie";

        /// <summary>覚醒で使用される画像</summary>
        private IResourceProvider _alliance;

        /// <summary>背景で使用される画像</summary>
        private IResourceProvider _background;

        /// <summary>バナーで使用される画像</summary>
        private IResourceProvider _banner;

        /// <summary>スピードアップで使用される画像</summary>
        private IResourceProvider _boost;

        /// <summary>城内で使用される画像</summary>
        private IResourceProvider _city;

        /// <summary>汎用で使用される画像</summary>
        private IResourceProvider _common;

        /// <summary>消費素材で使用される画像</summary>
        private IResourceProvider _consumable;

        /// <summary>共通コントロールで使用される画像</summary>
        private IResourceProvider _controls;

        /// <summary>ドラマで使用される画像</summary>
        private IResourceProvider _drama;

        /// <summary>強化で使用される画像</summary>
        private IResourceProvider _enhancer;

        /// <summary>武器で使用される画像</summary>
        private IResourceProvider _equipment;

        /// <summary>イベントで使用される画像</summary>
        private IResourceProvider _event;

        /// <summary>遠征・宝探しで使用される画像</summary>
        private IResourceProvider _expedition;

        /// <summary>「フィールド常駐」で使用される画像</summary>
        private IResourceProvider _field;

        /// <summary>フィールドボスで使用される画像</summary>
        private IResourceProvider _fieldBoss;

        /// <summary>武将で使用される画像</summary>
        private IResourceProvider _hero;

        /// <summary>ログインボーナスで使用される画像</summary>
        private IResourceProvider _loginBonus;

        /// <summary>素材で使用される画像</summary>
        private IResourceProvider _material;

        /// <summary>通知で使用される画像</summary>
        private IResourceProvider _notification;

        /// <summary>クエストで使用される画像</summary>
        private IResourceProvider _quest;

        /// <summary>研究で使用される画像</summary>
        private IResourceProvider _research;

        /// <summary>サイドメニューで使用される画像</summary>
        private IResourceProvider _sideMenu;

        /// <summary>兵士で使用される画像</summary>
        private IResourceProvider _soldier;

        /// <summary>工房で使用される画像</summary>
        private IResourceProvider _smithy;

        /// <summary>起動画面で使用される画像</summary>
        private IResourceProvider _startup;

        /// <summary>宝箱で使用される画像</summary>
        private IResourceProvider _treasureBox;

        /// <summary>サムネイルで使用される画像</summary>
        private IResourceProvider _thumbnail;

        /// <summary>アイコンで使用される画像</summary>
        private IResourceProvider _user;

        /// <summary>勇猛で使用される画像</summary>
        private IResourceProvider _valiant;

        /// <summary>VIP で使用される画像</summary>
        private IResourceProvider _vip;

        /// <summary>動画で使用される画像</summary>
        private IResourceProvider _movie;


        /// <summary>アセットのバージョン更新で使用される CSV・YAML ファイル</summary>
        private IResourceProvider _config;

        /// <summary>データ開発で使用される CSV・YAML ファイル</summary>
        private IResourceProvider _development;

        /// <summary>モック用サーバー API レスポンス</summary>
        private IResourceProvider _mock;

        /// <summary>埋め込みアセットとして使用される地形データ</summary>
        private IResourceProvider _terrain;

        /// <summary>多言語対応で使用される定義ファイル</summary>
        private IResourceProvider _termDefinition;

        /// <summary>UI Prefab のアセットバンドル</summary>
        private IResourceProvider _uI;

        /// <summary>効果音アセットの ResourceProvider</summary>
        private IResourceProvider _sounds;

        /// <summary>ボイスアセットの ResourceProvider</summary>
        private IResourceProvider _voice;

        /// <summary>
        /// This backing field is public, so outside code can assign it, and a non-null value stored
        /// there is what MusicPlayLists returns instead of building the embedded list.
        /// </summary>
        public IResourceProvider _musicPlayLists;

        public IResourceProvider _soundEffectPlayLists;

        /// <summary>解放する必要がある IResourceProvider の一覧</summary>
        private readonly List<IResourceProvider> _disposableProviders = new List<IResourceProvider>();

        /// <summary>
        /// Invoked on every package lookup rather than once, so each lookup uses whatever
        /// ResourceModel the delegate returns at that moment.
        /// </summary>
        private readonly Func<Belsavio.Models.ResourceModel> _getModel;

        /// <summary>
        /// This is the "AssetBundle" subfolder of the storage given to the constructor; loaders,
        /// cache checks, preloaders and DeleteCache all work inside it.
        /// </summary>
        private readonly IStorage _storage;

        /// <summary>
        /// Invoked on every ToCulturePath call, so a language change affects the next lookup
        /// without rebuilding any provider.
        /// </summary>
        private readonly Func<string> _getLanguagePath;

        /// <summary>
        /// Opens the "AssetBundle" folder once here. Every provider is created later, when its
        /// property is first read.
        /// </summary>
        public AssetManager(Func<Belsavio.Models.ResourceModel> getModel, IStorage storage, Func<string> getLanguagePath)
        {
            _getModel = getModel;
            _storage = storage.OpenFolder("AssetBundle");
            _getLanguagePath = getLanguagePath;
        }

        /// <summary>
        /// The second argument sizes both the buffer and the memory cache of the provider. Omitted,
        /// it is DefaultCapacity (10); list-heavy categories such as this one use 50.
        /// </summary>
        public IResourceProvider Alliance
        {
            get { return _alliance ?? (_alliance = GetResourceProvider("Alliance", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Background
        {
            get { return _background ?? (_background = GetResourceProvider(BackgroundPath)); }
        }

        public IResourceProvider Banner
        {
            get { return _banner ?? (_banner = GetResourceProvider("Banner")); }
        }

        public IResourceProvider Boost
        {
            get { return _boost ?? (_boost = GetResourceProvider("Boost", ListedItemResourceCapacity)); }
        }

        public IResourceProvider City
        {
            // Passing true keeps this provider out of _disposableProviders, so Dispose and the
            // cleanup after a preload leave City assets in place.
            get { return _city ?? (_city = GetResourceProvider("City", CityResourceCapacity, true)); }
        }

        public IResourceProvider Common
        {
            get { return _common ?? (_common = GetResourceProvider("Common", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Consumable
        {
            get { return _consumable ?? (_consumable = GetResourceProvider("Consumable", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Controls
        {
            get { return _controls ?? (_controls = GetResourceProvider("Controls")); }
        }

        public IResourceProvider Drama
        {
            get { return _drama ?? (_drama = GetResourceProvider(DramaPath)); }
        }

        public IResourceProvider Enhancer
        {
            get { return _enhancer ?? (_enhancer = GetResourceProvider("Enhancer", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Equipment
        {
            get { return _equipment ?? (_equipment = GetResourceProvider("Equipment", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Event
        {
            get { return _event ?? (_event = GetResourceProvider("Event")); }
        }

        public IResourceProvider Expedition
        {
            get
            {
                return _expedition ?? (_expedition = GetResourceProvider("Expedition"));
            }
        }

        public IResourceProvider Field
        {
            // Field は常に表示されていてほしいので、自動削除しないように指定する
            get { return _field ?? (_field = GetResourceProvider("Field", FieldResourceCapacity, true)); }
        }

        public IResourceProvider FieldBoss
        {
            get { return _fieldBoss ?? (_fieldBoss = GetResourceProvider("FieldBoss")); }
        }

        public IResourceProvider Hero
        {
            get { return _hero ?? (_hero = GetResourceProvider("Hero")); }
        }

        public IResourceProvider LoginBonus
        {
            get { return _loginBonus ?? (_loginBonus = GetResourceProvider("LoginBonus")); }
        }

        public IResourceProvider Material
        {
            get { return _material ?? (_material = GetResourceProvider("Material", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Notification
        {
            get { return _notification ?? (_notification = GetResourceProvider("Notification")); }
        }

        public IResourceProvider Quest
        {
            get { return _quest ?? (_quest = GetResourceProvider("Quest")); }
        }

        public IResourceProvider Research
        {
            get { return _research ?? (_research = GetResourceProvider("Research", ListedItemResourceCapacity)); }
        }

        public IResourceProvider SideMenu
        {
            get { return _sideMenu ?? (_sideMenu = GetResourceProvider("SideMenu")); }
        }

        public IResourceProvider Soldier
        {
            get { return _soldier ?? (_soldier = GetResourceProvider("Soldier", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Smithy
        {
            get { return _smithy ?? (_smithy = GetResourceProvider("Smithy")); }
        }

        public IResourceProvider Startup
        {
            get { return _startup ?? (_startup = GetResourceProvider("Startup")); }
        }

        public IResourceProvider TreasureBox
        {
            get { return _treasureBox ?? (_treasureBox = GetResourceProvider("TreasureBox", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Thumbnail
        {
            get { return _thumbnail ?? (_thumbnail = GetResourceProvider("Thumbnail", ListedItemResourceCapacity)); }
        }

        public IResourceProvider User
        {
            get { return _user ?? (_user = GetResourceProvider("User", ListedItemResourceCapacity)); }
        }

        public IResourceProvider Valiant
        {
            get { return _valiant ?? (_valiant = GetResourceProvider("Valiant")); }
        }

        public IResourceProvider Vip
        {
            get { return _vip ?? (_vip = GetResourceProvider("Vip")); }
        }

        public IResourceProvider Movie
        {
            get { return _movie ?? (_movie = GetResourceProvider(MoviePath)); }
        }

        public IResourceProvider Config
        {
            get
            {
                return _config ?? (_config = GetResourceProvider("Config"));
            }
        }

        public IResourceProvider Development
        {
            get
            {
                return _development ?? (_development = GetResourceProvider("Development"));
            }
        }

        public IResourceProvider Mock
        {
            get
            {
                return _mock ?? (_mock = GetResourceProvider("Mock"));
            }
        }

        public IResourceProvider Terrain
        {
            get
            {
                // Terrain is wrapped in RawDataResourceProvider over a provider with capacity 1
                // that is never registered for disposal.
                return _terrain ?? (_terrain = GetTerrainResourceProvider());
            }
        }

        public IResourceProvider TermDefinition
        {
            get
            {
                // Term definitions are read raw from the "__L10N" folder, and unlike Terrain their
                // provider is registered for disposal.
                return _termDefinition ?? (_termDefinition = GetTermDefinitionResourceProvider());
            }
        }

        public IResourceProvider UI
        {
            get
            {
                return _uI ?? (_uI = GetResourceProvider("UI"));
            }
        }

        public IResourceProvider Sounds
        {
            // Sounds and Voice are CRI cue-sheet providers with retries. They are not added to
            // _disposableProviders, so Dispose never touches them.
            get { return _sounds ?? (_sounds = GetCriAudioResourceProvider(SoundPath)); }
        }

        public IResourceProvider Voice
        {
            get { return _voice ?? (_voice = GetCriAudioResourceProvider(VoicePath)); }
        }

        public IResourceProvider MusicPlayLists
        {
            // Filled from the embedded Music.Items list at first read; nothing is downloaded for
            // play lists.
            get { return _musicPlayLists ?? (_musicPlayLists = GetPlayListProvider(Music.Items)); }
        }

        public IResourceProvider SoundEffectPlayLists
        {
            get { return _soundEffectPlayLists ?? (_soundEffectPlayLists = GetPlayListProvider(SoundEffects.Items)); }
        }

        public IResourceProvider GetAssetPlayLists(IEnumerable<IPlayList> items)
        {
            // Builds a fresh provider on every call; unlike the properties, nothing is cached or
            // registered for disposal.
            return GetPlayListProvider(items);
        }

        //--------------------

        private IResourceProvider GetCriAudioResourceProvider(string path)
        {
            // With a null path, the cue-sheet provider is built with no root folder. Otherwise the
            // root is "path/", for example "Sounds/".
            var childProvider = path == null
                ? new CriCueSheetResourceProvider()
                : new CriCueSheetResourceProvider(path + "/");

            // The same cue-sheet provider is given as both of the finder's first two arguments.
            // Names it cannot supply go to GetAudioPackageAsync with the same base path.
            var retryableProvider = new RetryableResourceProvider(
                new ResourceFinder(
                    childProvider,
                    childProvider,
                    name => GetAudioPackageAsync(path, name)),
                AudioResourceRetryCount);

            // The group holds the retrying provider as its only child.
            return new ResourceProviderGroup
            {
                Children = { retryableProvider },
            };
        }

        /// <summary>
        /// 指定したパスに格納されている外部アセットを操作する IResourceProvider を返します。
        /// </summary>
        private IResourceProvider GetResourceProvider(string path, int capacity = DefaultCapacity, bool ignoreDispose = false)
        {
            // Two children share one Unity Resources provider. The one with language conversion is
            // added first, ahead of the one that uses the name unchanged.
            var group = new ResourceProviderGroup();

            // With path "Hero" the root is "Hero/", so a name "icon" resolves under "Hero/icon",
            // and through the converter under "Hero/en/icon" if the language path is "en".
            var resourcesProvider = new UnityResourcesResourceProvider
            {
                RootPath = path + "/",
            };
            group.Children.Add(new PathConversionResourceProvider(resourcesProvider, ToCulturePath));
            group.Children.Add(resourcesProvider);

            // The third argument is 20% of capacity, rounded: 10 gives 2, 30 gives 6, 50 gives 10,
            // and Terrain's 1 gives Math.Round(0.2) = 0.
            var bufferedProvider = new BufferedResourceProvider(group, capacity, (int)Math.Round(capacity * 0.2));
            // A name the buffered group and the in-memory provider of the same capacity cannot
            // supply is requested as an asset-bundle package at "path/name", for example
            // "Hero/icon".
            var provider = new ResourceFinder(
                bufferedProvider,
                new MemoryResourceProvider(capacity),
                name => GetPackageAsync(path + "/" + name));

            // Only providers built without ignoreDispose are recorded; Dispose walks this list.
            if (!ignoreDispose)
            {
                _disposableProviders.Add(provider);
            }

            return provider;
        }

        /// <summary>
        /// Inserts the language folder just before the file name. With language "en", "icons/sword"
        /// becomes "icons/en/sword", and "sword", whose directory is empty, becomes "en/sword".
        /// </summary>
        private string ToCulturePath(string path)
        {
            var directory = Path.GetDirectoryName(path);
            var fileName = Path.GetFileName(path);
            var cultureFile = string.Format("{0}/{1}", _getLanguagePath.Invoke(), fileName);
            return string.IsNullOrEmpty(directory)
                ? cultureFile
                : string.Format("{0}/{1}", directory, cultureFile);
        }

        private IResourceProvider GetTerrainResourceProvider()
        {
            // Capacity 1 makes the buffer's second argument round to 0, as traced in
            // GetResourceProvider.
            return new RawDataResourceProvider(GetResourceProvider("Terrain", 1, true));
        }

        private IResourceProvider GetTermDefinitionResourceProvider()
        {
            // false is passed explicitly, so this provider is added to _disposableProviders.
            return new RawDataResourceProvider(GetResourceProvider("__L10N", DefaultCapacity, false));
        }

        private Task<IResourcePackage> GetPackageAsync(string path)
        {
            // Runs GetPackageIterator as a coroutine. The iterator receives a callback that sets
            // the task's result.
            return TaskHelper.StartCoroutine<IResourcePackage>(c => GetPackageIterator(c, path));
        }

        /// <summary>
        /// Looks up the resource info for a path such as "Hero/icon" in the current model. If it
        /// exists and a loader can be built, the result is set at once.
        /// </summary>
        private IEnumerator GetPackageIterator(Action<IResourcePackage> setResult, string path)
        {
            var resourceInfo = _getModel
                .Invoke()
                .GetResourceInfo(path);
            if (resourceInfo != null)
            {
                try
                {
                    // Any exception from GetLoader or from building the package is swallowed by
                    // the empty catch. Control then falls through to the failure path below,
                    // exactly as if no info had been found.
                    var loader = resourceInfo.GetLoader(_storage);
                    setResult(new AssetBundleResourcePackage(loader));
                    yield break;
                }
                catch (Exception)
                {
                }
            }
            // 次の要求を受け付ける体制にしてから
            yield return Task.Delay(1);

            // Reached when the model has no info for the path or the loader could not be built.
            // The path is carried in the exception after the one-step delay above.
            throw new ResourceLoaderException("該当する IResourceInfo が見つかりませんでした", path);
        }

        // 言語切り替え機能があるから、ロードするファイル名を毎回コード上で切り替えるのは避けられない？？
        private string GetStreamingPackagedPath(string filePath)
        {
            // Tries the language-specific file first, then the plain one. With language "en",
            // "Voice/v001.acb" checks StreamingAssets/Voice/en/v001.acb and then
            // StreamingAssets/Voice/v001.acb. An empty string means neither exists.
            var result = GetStreamingPackagedPathInternal(ToCulturePath(filePath));

            if (string.IsNullOrEmpty(result))
            {
                result = GetStreamingPackagedPathInternal(filePath);
            }

            return result;
        }

        private string GetStreamingPackagedPathInternal(string filePath)
        {
            // Returns the absolute StreamingAssets path when File.Exists finds the file, or an
            // empty string otherwise; callers test with IsNullOrEmpty.
            var streamingAssetsPath = Application.streamingAssetsPath + "/" + filePath;
            return File.Exists(streamingAssetsPath) ? streamingAssetsPath : string.Empty;
        }

        private Task<IResourcePackage> GetAudioPackageAsync(string basePath, string name)
        {
            // Same coroutine-to-task bridge as GetPackageAsync, but for CRI cue sheets.
            return TaskHelper.StartCoroutine<IResourcePackage>(c => GetAudioPackageIterator(c, basePath, name));
        }

        private IEnumerator GetAudioPackageIterator(Action<IResourcePackage> setResult, string basePath, string name)
        {
            // With basePath "Sounds" and name "click", path is "Sounds/click" and the cue-sheet
            // file is "Sounds/click.acb".
            var path = $"{basePath}/{name}";
            var acbFilePath = path + ".acb";

            var packagedPath = GetStreamingPackagedPath(acbFilePath);

            if (!string.IsNullOrEmpty(packagedPath))
            {
                // When a packaged copy exists, the loader returns the relative acbFilePath rather
                // than packagedPath. It is paired with an empty base path and nothing is
                // downloaded.
                var acbLoader = new DelegateResourceLoader<string>(
                    _ => Task.FromResult(acbFilePath));

                setResult(new CriCueSheetResourcePackage(string.Empty, acbLoader, path));
                yield break;
            }

            // With no packaged copy, the model is asked for download info under the path without
            // the ".acb" extension.
            var resourceInfo = _getModel
                .Invoke()
                .GetResourceInfo(path);
            if (resourceInfo != null)
            {
                try
                {
                    var wwwLoader = new WWWLoader(resourceInfo);
                    // Wraps the download loader in a storage-backed loader with a pass-through
                    // binary serializer, so the bytes are stored in the "AssetBundle" folder.
                    var storageLoader = new StoragedPathResourceLoader<byte[]>(
                        wwwLoader,
                        _storage,
                        new ThroughBinarySerializer());

                    var localStorage = _storage as ILocalStorage;
                    // The cue-sheet package gets the storage base path only when the storage is an
                    // ILocalStorage; otherwise it gets an empty base path.
                    var localPath = localStorage != null ? localStorage.BasePath : string.Empty;

                    setResult(new CriCueSheetResourcePackage(localPath, storageLoader, path));

                    yield break;
                }
                catch (Exception exception)
                {
                    // Unlike GetPackageIterator, the exception is logged before falling through to
                    // the failure path.
                    Debug.Log(exception);
                }
            }

            // 次の要求を受け付ける体制にしてから
            yield return Task.Delay(1);

            // Reached when there is neither a packaged .acb nor usable model info; thrown after
            // the one-step delay.
            throw new ResourceLoaderException("該当する IResourceInfo が見つかりませんでした", path);
        }

        public Task<string> GetMoviePath(string name)
        {
            // For name "op", path is "Movie/op" and the file checked in StreamingAssets is
            // "Movie/op.usm".
            var path = $"{MoviePath}/{name}";
            var filePath = path + ".usm";
            var packagedPath = GetStreamingPackagedPath(filePath);
            if (!string.IsNullOrEmpty(packagedPath))
            {
                // A packaged movie returns its absolute StreamingAssets path in an
                // already-completed task.
                return Task.FromResult(packagedPath);
            }

            // This query is deferred, so Any and the ToArray inside GetStoragedPathResourceLoader
            // each run the WWWLoader projection separately.
            var wwwLoaders = _getModel
                .Invoke()
                .GetResourceInfos(path)
                .Select(x => new WWWLoader(x));

            // Several infos for one path are combined by GetStoragedPathResourceLoader into one
            // stored file.
            if (wwwLoaders.Any())
            {
                try
                {
                    var storageLoader = GetStoragedPathResourceLoader(wwwLoaders);
                    var localStorage = _storage as ILocalStorage;
                    var localPath = localStorage != null ? localStorage.BasePath : string.Empty;
                    // The loader's result is a path relative to storage, and it is prefixed with
                    // the local base path plus "/". With a non-local storage the base is empty, so
                    // the result starts with "/".
                    return storageLoader.LoadAsync().OnSuccess(x => localPath + "/" + x);
                }
                catch (Exception)
                {
                }
            }

            // Returns a null Task, not a faulted one, when there are no infos or building the
            // loader threw, so callers must check for null before awaiting.
            return null;
        }


        /// <summary>
        /// Requires at least one loader: with an empty sequence, loaders[0] would throw.
        /// GetMoviePath only calls this after Any() is true.
        /// </summary>
        private StoragedPathResourceLoader<byte[]> GetStoragedPathResourceLoader(IEnumerable<WWWLoader> wwwLoaders)
        {
            var loaders = wwwLoaders.ToArray();
            var serializer = new ThroughBinarySerializer();

            if (loaders.Length > 1)
            {
                // Each download is wrapped in its own storage-backed loader and then merged into
                // one loader.
                var loader = loaders
                    .Select(x => new StoragedResourceLoader<byte[]>(x, _storage, serializer))
                    .Merge()
                    ;
                // The merged file name comes from the merged loader's resource info through
                // ResourceModel.ToMergedFilePath.
                var merged = Belsavio.Models.ResourceModel.ToMergedFilePath(loader.ResourceInfo.ToFilePath());

                var mergedLoader = new StoragedPathResourceLoader<byte[]>(
                    loader,
                    _storage,
                    serializer,
                    merged);
                return mergedLoader;
            }

            var wwwLoader = loaders[0];
            // A single download is stored under its own info's file path, with no merging.
            var path = wwwLoader.ResourceInfo.ToFilePath();
            var storagedPathResourceLoader = new StoragedPathResourceLoader<byte[]>(
                wwwLoader,
                _storage,
                serializer,
                path);
            return storagedPathResourceLoader;
        }

        /// <summary>
        /// ボイスの ResourceProvider を返します
        /// </summary>
        public IResourceProvider GetVoiceProvider(string path)
        {
            // The cue-sheet root comes from the argument, but downloads always go through
            // VoicePath.
            var innerProvider = new CriCueSheetResourceProvider(path + "/");

            // No second provider is given to the finder, and the result is neither grouped, cached
            // nor registered for disposal. Each call builds a new instance.
            var retryableProvider = new RetryableResourceProvider(
                new ResourceFinder(
                    innerProvider,
                    null,
                    name => GetAudioPackageAsync(VoicePath, name)),
                AudioResourceRetryCount);

            return retryableProvider;
        }

        /// <summary>
        /// プレイリストのみを扱う IResourceProvider を生成します
        /// </summary>
        private IResourceProvider GetPlayListProvider(IEnumerable<IPlayList> embeddedPlayList)
        {
            // int.MaxValue is the largest capacity that can be passed, so the size given never
            // limits how many play lists are written.
            var memoryProvider = new MemoryResourceProvider(int.MaxValue);

            foreach (var item in embeddedPlayList)
            {
                // Writes are started and not awaited, so the provider can be returned before every
                // item is stored. Items with the same Name are written under the same key.
                memoryProvider
                    .WriteAsync(item.Name, item)
                    .FireAndForget();
            }

            var group = new ResourceProviderGroup
            {
                Children = { memoryProvider }
            };
            return group;
        }

        //--------------------

        /// <summary>
        /// 指定された IResourceInfo がキャッシュされているかどうかを返します
        /// </summary>
        public bool IsCached(IEnumerable<IResourceInfo> resourceInfos)
        {
            // A null sequence becomes empty and All returns true, so null or empty input counts as
            // cached. Null entries also count as cached, so [null, A] depends only on A.
            return resourceInfos
                .EmptyIfNull()
                .All(x => x == null || x.IsCached(_storage));
        }

        /// <summary>
        /// 指定された IResourceInfo のプリロードを行うプリローダーを返します
        /// </summary>
        public AssetBundlePreloader GetPreLoader(IEnumerable<IResourceInfo> resourceInfos)
        {
            // Builds a new preloader on each call over the same storage folder.
            return new AssetBundlePreloader(resourceInfos, _storage);
        }

        /// <summary>
        /// 指定された IResourceInfo のプリロードを行います。
        /// </summary>
        /// <param name="resourceInfos">プリロードする IResourceInfo</param>
        /// <param name="confirmRetryAsync">確認用関数</param>
        /// <param name="progressUpdated">進捗報告を受け取る IProgress</param>
        /// <param name="ct">キャンセル要求のための CancellationToken</param>
        /// <returns>呼び出し元で await するための Task</returns>
        public Task PreloadAsync(IEnumerable<IResourceInfo> resourceInfos, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync,
            CancellationToken ct, IProgress<float> progressUpdated = null)
        {
            // A null sequence completes at once. Null entries are removed here, so PreloadIterator
            // never sees them.
            if (resourceInfos == null)
            {
                return Task.CompletedTask;
            }

            return TaskHelper.StartCoroutine(
                PreloadIterator(
                    resourceInfos.Where(x => x != null).ToArray(),
                    confirmRetryAsync,
                    ct,
                    progressUpdated));
        }

        /// <summary>
        /// 指定された IResourceInfo のプリロードを行うイテレーター
        /// </summary>
        private IEnumerator PreloadIterator(
                IEnumerable<IResourceInfo> resourceInfos,
                Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync,
                CancellationToken ct,
                IProgress<float> progressUpdated = null)
        {
            // If every info is already in storage, the iterator ends without preloading, changing
            // the sleep setting, or disposing. An empty array also ends here, because All over an
            // empty sequence is true.
            if (IsCached(resourceInfos))
            {
                yield break;
            }

            var preloader = GetPreLoader(resourceInfos);
            // Five automatic retries are passed to the preloader together with the caller's
            // confirmRetryAsync callback.
            int AutoRetryCount = 5;

            // The preload task is started here, before the sleep timeout is changed, and the
            // iterator waits on it two lines below.
            var tPreload = preloader.PreloadAllAsync(AutoRetryCount, confirmRetryAsync, ct, progressUpdated);

            // タスク実行中スリープしないように設定する
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            yield return tPreload;

            // タスク終了後にスリープの設定をユーザーのコントロールに渡す
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            // After a completed preload, every provider recorded in _disposableProviders is
            // released and a full garbage collection is forced. The backing fields keep their
            // instances, so later property reads return those same providers.
            Dispose();

            GC.Collect();
        }

        /// <summary>キャッシュを削除する</summary>
        public void DeleteCache()
        {
            // Deletes the "AssetBundle" storage folder opened in the constructor, which holds
            // every cached download.
            _storage.Delete();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // The list is not cleared afterwards, so each call, including the one after every
            // preload, calls Dispose again on the same recorded providers.
            foreach (var dispose in _disposableProviders)
            {
                dispose.Dispose();
            }
        }
    }
}
