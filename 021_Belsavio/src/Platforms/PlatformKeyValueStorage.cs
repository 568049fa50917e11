/*
 * Key-value storage that writes every value to two places, a keychain store and a data folder, and
 * reads from three sources in turn. A value found in a lower source is copied back into the higher
 * ones, so the copies converge. The third source, a cache folder, is only read and deleted from,
 * never written, and serves as a last fallback. Which keychain is used depends on whether a
 * PlayerPrefs key is given.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Storage;

namespace Belsavio.Platforms
{
    /// <summary>
    ///     Keychain とデータフォルダに対して２重でIO出力して、
    ///     Keychainが読めない場合はデータフォルダ、端末キャッシュから読み込む
    /// </summary>
    public class PlatformKeyValueStorage : System.IDisposable, IKeyValueStorage
    {
        #region Fields

        IKeychainStorage _keychainStorage;
        IKeyValueStorage _cacheStorage;
        IKeyValueStorage _dataStorage;

        #endregion Fields

        #region Constructors

        public PlatformKeyValueStorage(IStorage cacheStorage, IStorage dataStorage, string folderName, string playerPrefsKey = null)
        {
            // Both folder stores open a subfolder of the same name, each in its own root.
            _cacheStorage = new LocalFolderKeyValueStorage(cacheStorage.OpenFolder(folderName));
            _dataStorage = new LocalFolderKeyValueStorage(dataStorage.OpenFolder(folderName));

            // With a non-empty playerPrefsKey the keychain is backed by PlayerPrefs; otherwise the
            // Android keychain store, keyed by the app's bundle identifier, is used.
            if (!string.IsNullOrEmpty(playerPrefsKey))
            {
                _keychainStorage = new PlayerPrefsKeychainStorage(playerPrefsKey, folderName);
            }
            else
            {
                _keychainStorage = new AndroidKeychainStorage(UnityEngine.Application.bundleIdentifier);
            }
        }

        #endregion Constructors

        #region IKeyValueStorage

        /// <summary>
        ///     以下の順番で読み込み
        ///     Keychain > Data folder > 端末キャッシュ
        /// </summary>
        public string Read(string key)
        {
            // Keychain の値
            var read = _keychainStorage.Read(key);
            // An empty string counts as missing, so a key stored with an empty value falls through
            // to the next source.
            if (!string.IsNullOrEmpty(read))
            {
                // データフォルダに存在しない場合はデータフォルダにも保存しておく
                if (!_dataStorage.Keys.Contains(key))
                {
                    _dataStorage.Write(key, read);
                }
                return read;
            }

            read = _dataStorage.Read(key);
            if (!string.IsNullOrEmpty(read))
            {
                _keychainStorage.Write(key, read);
                return read;
            }

            // A cache hit is promoted into both the keychain and the data folder, so later reads
            // no longer depend on the cache.
            read = _cacheStorage.Read(key);
            if (!string.IsNullOrEmpty(read))
            {
                _keychainStorage.Write(key, read);
                _dataStorage.Write(key, read);
                return read;
            }

            return null;
        }

        public void Write(string key, string value)
        {
            _keychainStorage.Write(key, value);
            _dataStorage.Write(key, value);
        }

        public void Delete(string key)
        {
            _keychainStorage.Delete(key);
            // An IsolatedStorageException from the cache is swallowed so that the data folder
            // entry is still deleted.
            try
            {
                _cacheStorage.Delete(key);
            }
            catch (System.IO.IsolatedStorage.IsolatedStorageException) { }
            _dataStorage.Delete(key);
        }

        public IEnumerable<string> Keys
        {
            get
            {
                var keys = _dataStorage.Keys;
                // Falls back to the cache keys only when the data folder has none; the keychain's
                // keys are never listed.
                if (keys.Any())
                {
                    return keys;
                }
                return _cacheStorage.Keys;
            }
        }
        #endregion IKeyValueStorage

        #region IDispoable

        public void Dispose()
        {
            // Only the keychain store is disposed.
            _keychainStorage.Dispose();
        }
        #endregion IDispoable
    }
}
