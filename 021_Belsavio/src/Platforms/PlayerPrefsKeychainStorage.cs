using UnityEngine;

namespace Belsavio.Platforms
{
    /// <summary>
    /// A keychain kept in PlayerPrefs: each key is stored under the keychain's key and folder name.
    /// </summary>
    public class PlayerPrefsKeychainStorage : IKeychainStorage
    {
        private readonly string _prefix;

        public PlayerPrefsKeychainStorage(string playerPrefsKey, string folderName)
        {
            _prefix = playerPrefsKey + "/" + folderName + "/";
        }

        public string Read(string key)
        {
            return PlayerPrefs.GetString(_prefix + key);
        }

        public void Write(string key, string value)
        {
            PlayerPrefs.SetString(_prefix + key, value);
        }

        public void Delete(string key)
        {
            PlayerPrefs.DeleteKey(_prefix + key);
        }

        public void Dispose()
        {
        }
    }
}
