/*
 * Records how far the opening sequence has got, keeping a separate record for each login token in
 * a subfolder of InitializeHero. State and TemplateId read and write strings through a key-value
 * storage that is opened on the current token's folder at each access. Changing the login token
 * therefore switches to another record. State defaults to OpeningDrama when nothing is saved. It
 * falls back to HeroSelection for SummonMovie and later steps when no template id is stored.
 * DeleteStorageAll removes the whole folder, covering every token.
 */
using WelneLio.Storage;
using System;

namespace Belsavio.Models
{
    /// <summary>
    /// シーン制御情報
    /// </summary>
    public class OpeningProgress
    {
        /// <summary>
        /// フォルダ名
        /// </summary>
        const string FolderName = "InitializeHero";

        /// <summary>
        /// 状態ファイル名
        /// </summary>
        const string InitializeHeroStateKey = "State";

        /// <summary>
        /// 干支ID保存ファイル名
        /// </summary>
        const string InitializeHeroTemplateIdKey = "TemplateId";

        /// <summary>
        /// ストレージ
        /// </summary>
        IStorage Storage { get; }

        /// <summary>
        /// ログイン情報
        /// </summary>
        ILoginState _loginState;

        internal OpeningState State
        {
            get
            {
                var value = Load(InitializeHeroStateKey);

                if (string.IsNullOrEmpty(value))
                {
                    return OpeningState.OpeningDrama;
                }
                else
                {
                    // Enum.Parse throws if the stored text is not an OpeningState name.
                    var stateEnum = (OpeningState)Enum.Parse(typeof(OpeningState), value);

                    // Steps from SummonMovie onward need a chosen template. For example, a saved
                    // SaluteDrama with no TemplateId reads back as HeroSelection.
                    if (stateEnum >= OpeningState.SummonMovie && !TemplateId.HasValue)
                        stateEnum = OpeningState.HeroSelection;

                    return stateEnum;
                }
            }

            set
            {
                // Stored as the enum name, which the getter parses back.
                Save(InitializeHeroStateKey, value.ToString());
            }
        }

        internal int? TemplateId
        {
            get
            {
                var value = Load(InitializeHeroTemplateIdKey);
                if (string.IsNullOrEmpty(value))
                    return null;
                int result = 0;
                // Text that does not parse is treated as no template rather than raising an error.
                if (!int.TryParse(value, out result))
                    return null;
                return result;
            }
            set
            {
                // A null value stores an empty string, because an empty Nullable<int> gives ""
                // from ToString. The getter reads that back as null.
                Save(InitializeHeroTemplateIdKey, value.ToString());
            }
        }

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="storage">ストレージ</param>
        /// <param name="loginState">ログイン情報</param>
        internal OpeningProgress(IStorage storage, ILoginState loginState)
        {
            _loginState = loginState;
            Storage = storage;
        }

        /// <summary>
        /// For example, the token "abc" gives "InitializeHero/abc". The path depends on the token
        /// at the time of the call.
        /// </summary>
        string GetStoragePath() => FolderName + "/" + _loginState.LoginToken;

        string Load(string key)
        {
            // A new storage wrapper is built on every read; nothing is cached between calls.
            var folder = Storage.OpenFolder(GetStoragePath());
            var dataStorage = new LocalFolderKeyValueStorage(folder);
            return dataStorage.Read(key);
        }

        void Save(string key, string value)
        {
            var dataStorage = new LocalFolderKeyValueStorage(Storage.OpenFolder(GetStoragePath()));
            dataStorage.Write(key, value);
        }

        /// <summary>
        /// シーン制御情報を保存している全てのデータを削除する。
        /// </summary>
        internal void DeleteStorageAll()
        {
            // Deletes the parent folder, so progress for every login token is lost, not just the
            // current one.
            Storage.Delete(FolderName);
        }

        /// <summary>
        /// シーン制御情報enum
        /// </summary>
        public enum OpeningState
        {
            /// <summary>
            /// 導入ドラマ
            /// </summary>
            OpeningDrama = 0,

            /// <summary>
            /// 異世界転生ドラマ
            /// </summary>
            TransmigrateDrama = 1,

            /// <summary>
            /// 英雄選択画面
            /// </summary>
            HeroSelection = 2,

            /// <summary>
            /// 召喚
            /// </summary>
            SummonMovie = 3,

            /// <summary>
            /// 挨拶
            /// </summary>
            SaluteDrama = 4,

            /// <summary>
            /// ホーム遷移
            /// </summary>
            End = 5,
        }
    }
}
