/*
 * Exposes one PlayerPrefs string entry as a seekable stream. The constructor decodes the stored
 * Base64 text into an in-memory buffer, and all reads, writes and seeks act on that buffer. Flush
 * encodes the whole buffer back to Base64 and stores it under the same key, so changes reach
 * PlayerPrefs only when Flush runs.
 */
using System;
using System.IO;
using UnityEngine;

namespace WelneLio.Storage
{
    public class PlayerPrefsStream : Stream
    {
        private String Key;
        private MemoryStream Stream;

        public PlayerPrefsStream(String key)
        {
            Key = key;
            Load();
        }

        private void Load()
        {
            Stream = new MemoryStream();
            // A missing key leaves the buffer empty, so reading a new entry returns 0 bytes.
            if (PlayerPrefs.HasKey(Key))
            {
                var base64String = PlayerPrefs.GetString(Key);
                var bytes = Convert.FromBase64String(base64String);
                Stream.Write(bytes, 0, bytes.Length);
                // Rewinds after filling, so the first Read starts at the beginning of the stored
                // data.
                Stream.Position = 0;
            }
        }

        private void Save()
        {
            // ToArray copies the full buffer regardless of Position, so the saved value is the
            // complete contents.
            var bytes = Stream.ToArray();
            var base64String = Convert.ToBase64String(bytes);
            try
            {
                // An exception from SetString is logged and swallowed, so Flush does not throw for
                // it.
                PlayerPrefs.SetString(Key, base64String);
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }

        public override Boolean CanRead => Stream.CanRead;

        public override Boolean CanSeek => Stream.CanSeek;

        public override Boolean CanWrite => Stream.CanWrite;

        public override void Flush()
        {
            Stream.Flush();
            Save();
        }

        public override Int64 Length => Stream.Length;

        public override Int64 Position
        {
            get { return Stream.Position; } set { Stream.Position = value; }
        }

        public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            return Stream.Read(buffer, offset, count);
        }

        public override Int64 Seek(Int64 offset, SeekOrigin origin)
        {
            return Stream.Seek(offset, origin);
        }

        public override void SetLength(Int64 value)
        {
            Stream.SetLength(value);
        }

        public override void Write(Byte[] buffer, Int32 offset, Int32 count)
        {
            Stream.Write(buffer, offset, count);
        }
    }
}
