/*
 * Stores one chat group's setting as a small binary file named after the group id, inside a "Chat"
 * subfolder of the given storage. The constructor starts from a fresh setting through Reset, and
 * Load overwrites it only when the file exists. Save writes a has-id flag, then the id as a ulong
 * if there is one, then the system-message-only flag. Load reads that layout and falls back to a
 * 32-bit id. The static Clear deletes everything in the Chat folder.
 */
using System.IO;
using WelneLio;
using WelneLio.Storage;
using Belsavio.DataModels;
using GeneratedCommon;

namespace Belsavio.Models
{
    public class ChatStorage
    {
        const string DataFileExtensions = ".dat1";

        readonly string _filePath;


        /// <summary>
        /// おおもとのストレージを取得します。
        /// </summary>
        public IStorage Storage { get; }

        /// <summary>
        /// グループ ID を取得します。
        /// </summary>
        public string GroupId { get; }

        /// <summary>
        /// 設定オブジェクト ( ストレージに直接保存されている ) を取得します。
        /// </summary>
        public ChatSetting Setting { get; private set; }

        public ChatStorage(IStorage storage, string groupId)
        {
            Storage = storage.OpenFolder("Chat");
            GroupId = groupId;
            // Group id "g1" gives the file "g1.dat1".
            _filePath = groupId + DataFileExtensions;
            Reset();
        }

        public void Load()
        {
            if (Storage.Exists(_filePath))
            {
                using (var s = Storage.OpenRead(_filePath))
                {
                    try
                    {
                        // The layout is a bool has-id flag, a ulong id only when the flag is true,
                        // and then a bool.
                        var b = new BinaryReader(s);
                        var hasId = b.ReadBoolean();
                        if (hasId)
                            Setting.LatestMessageId = b.ReadUInt64();
                        Setting.IsSystemMessageOnly = b.ReadBoolean();
                    }
                    catch
                    {
                        // Retries from the start with a 32-bit id. A 6-byte file (1 + 4 + 1)
                        // cannot supply the 8 bytes a ulong needs after the first byte, so the
                        // first read throws and this branch parses it. Without an id, both layouts
                        // match and no retry is needed.
                        s.Position = 0;
                        var b = new BinaryReader(s);
                        var hasId = b.ReadBoolean();
                        if (hasId)
                            Setting.LatestMessageId = b.ReadUInt32();
                        Setting.IsSystemMessageOnly = b.ReadBoolean();
                    }
                }
            }
        }

        public void Save()
        {
            using (var s = Storage.OpenWrite(_filePath))
            {
                var b = new BinaryWriter(s);
                b.Write(Setting.LatestMessageId.HasValue);
                if (Setting.LatestMessageId.HasValue)
                {
                    // Always written as a ulong (8 bytes), which matches the first branch of Load.
                    b.Write(Setting.LatestMessageId.Value);
                }
                b.Write(Setting.IsSystemMessageOnly);
            }
        }

        public void Reset()
        {
            Setting = new ChatSetting();
        }

        /// <summary>
        /// ストレージを破棄します。
        /// </summary>
        internal void Clear()
        {
            Reset();
            // The in-memory setting is reset as well, so it does not keep values from the deleted
            // file.
            Storage.Delete(_filePath);
        }

        public static void Clear(IStorage storage)
        {
            // Only opens and empties the folder when it already exists.
            if (storage.Exists("Chat"))
            {
                var chatStorage = storage.OpenFolder("Chat");
                chatStorage.DeleteAll();
            }
        }
    }

    public class ChatSetting
    {
        public ulong? LatestMessageId { get; set; }        // v2: ulong 化
        public bool IsSystemMessageOnly { get; set; }
    }

}
