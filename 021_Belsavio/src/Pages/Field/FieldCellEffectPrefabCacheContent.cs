/*
 * Loads and caches a set of cell-effect prefabs from a Resources folder chosen by the world type,
 * then hands them to an ItemsControl. LoadAsync picks the folder through GetPath and skips the
 * work when that folder is already loaded. Otherwise it clears the cache and runs a coroutine that
 * loads every configured prefab name in parallel, each falling back to the default folder.
 * _prefabs and _previousPath are set only after all loads finish uncancelled, so
 * InitializeItemsControl sees either the full set or null.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Loader;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldCellEffectPrefabCacheContentModel))]
    public class FieldCellEffectPrefabCacheContent : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private string _defaultPath;
        [SerializeField]
        private string _colosseumPath;
        [SerializeField]
        private string[] _prefabNames;

        private GameObject[] _prefabs;
        private string _previousPath;
        private CancellationTokenSource _loadCt;

        public Task LoadAsync(FieldCellEffectPrefabCacheContentModel vm, CancellationToken ct)
        {
            var path = GetPath(vm);
            // _previousPath is set only when a load completes, so a second call for the same
            // folder while the first is still loading cancels it and starts over.
            if (path == _previousPath)
            {
                return Task.CompletedTask;
            }

            // A running load is cancelled and old prefabs are dropped before the new load starts,
            // so InitializeItemsControl gets null until the new set is ready.
            ClearCache();

            _loadCt = ct.ToCancellationTokenSourceOneWay();
            return TaskHelper.StartCoroutine<ItemsControl>(s => LoadIterator(path, s, _loadCt.Token), _loadCt.Token);
        }

        private IEnumerator LoadIterator(string path, Action<ItemsControl> setResult, CancellationToken ct)
        {
            // WhenAll keeps the order of _prefabNames in its result, so _prefabs[i] matches
            // _prefabNames[i].
            var loadTask = Task.WhenAll(_prefabNames.Select(x =>
            {
                // デフォルトパスさえあれば最悪そちらから直接読み込む
                return LoadAsync(Path.Combine(path, x), Path.Combine(_defaultPath, x), ct);
            }));

            yield return loadTask;
            // Stops a cancelled load from overwriting _prefabs after ClearCache has already
            // dropped them.
            ct.ThrowIfCancellationRequested();

            this._prefabs = loadTask.Result;
            _previousPath = path;
        }

        private string GetPath(FieldCellEffectPrefabCacheContentModel vm)
        {
            var worldType = vm.WorldType;
            // Colosseum worlds use _colosseumPath; every other world type uses _defaultPath.
            if (worldType == WorldType.Colosseum)
            {
                return _colosseumPath;
            }
            else
            {
                return _defaultPath;
            }
        }

        private Task<GameObject> LoadAsync(string path, string replacementPath, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<GameObject>(setResult => LoadIterator(path, replacementPath, setResult, ct), ct);
        }

        private IEnumerator LoadIterator(string path, string replacementPath, Action<GameObject> setResult, CancellationToken ct)
        {
            var load = Resources.LoadAsync<GameObject>(path);
            // Polls once per frame; cancellation leaves the wait without waiting for Unity to
            // finish the request.
            while (!load.isDone && !ct.IsCancellationRequested)
            {
                yield return null;
            }

            ct.ThrowIfCancellationRequested();

            if (load.asset != null)
            {
                setResult((GameObject)load.asset);
            }
            else if (replacementPath != null)
            {
                // The fallback is called with a null replacement, so only one retry happens. For a
                // non-Colosseum world both paths name the same folder, so a missing prefab is
                // requested twice before the exception.
                yield return LoadIterator(replacementPath, null, setResult, ct);
            }
            else
            {
                throw new ResourceLoaderException("Resource not found", path);
            }
        }

        public void InitializeItemsControl(ItemsControl target)
        {
            target.ReplacePrefabs(null, _prefabs);
        }

        void UnloadCaches()
        {
            if (_prefabs != null)
            {
                _prefabs = null;
                // _previousPath is reset only here, so after a clear even the same folder is
                // loaded again.
                Resources.UnloadUnusedAssets();
                _previousPath = null;
            }
        }

        public void ClearCache()
        {
            if (_loadCt != null)
            {
                _loadCt.Cancel();
            }

            UnloadCaches();
        }

        public void Dispose()
        {
            ClearCache();
        }
    }

    public class FieldCellEffectPrefabCacheContentModel
    {
        private World _currentWorld;

        public FieldCellEffectPrefabCacheContentModel(World currentWorld)
        {
            _currentWorld = currentWorld;
        }

        public WorldType WorldType { get { return _currentWorld.WorldType; } }
    }
}
