/*
 * Storage abstraction over a folder whose file paths are relative to it, with helpers that read
 * and write whole files as bytes or UTF-8 text and empty a folder. The helpers work only through
 * IStorage, so they apply to any implementation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WelneLio.Storage
{
    /// <summary>
    /// A folder of files; paths are relative to it.
    /// </summary>
    public interface IStorage
    {
        IStorage OpenFolder(string path);
        Stream OpenRead(string path);
        Stream OpenWrite(string path);
        void Delete();
        void Delete(string path);
        bool Exists(string path);
        void Move(string sourceFileName, string destFileName);
        void Copy(string sourceFileName, string destFileName, bool overwrite);
        IEnumerable<string> GetFiles();
        IEnumerable<string> GetFolders();
    }

    /// <summary>
    /// A storage with a place of its own on the local file system.
    /// </summary>
    public interface ILocalStorage : IStorage
    {
        string BasePath { get; }
    }

    public static class StorageExtensions
    {
        /// <summary>
        /// Copies the whole stream into memory; both streams are disposed even if the copy throws.
        /// </summary>
        public static byte[] ReadBytes(this IStorage storage, string path)
        {
            using (var s = storage.OpenRead(path))
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        /// <summary>
        /// Decodes the whole file as UTF-8.
        /// </summary>
        public static string ReadString(this IStorage storage, string path) => Encoding.UTF8.GetString(storage.ReadBytes(path));

        public static void Write(this IStorage storage, string path, byte[] data)
        {
            // Writes all bytes in one call. Whether an existing longer file keeps its tail depends
            // on what OpenWrite returns.
            using (var s = storage.OpenWrite(path)) s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes writes no byte order mark.
        /// </summary>
        public static void Write(this IStorage storage, string path, string value) => storage.Write(path, Encoding.UTF8.GetBytes(value));

        /// <summary>
        /// Empties the folder and keeps it.
        /// </summary>
        public static void DeleteAll(this IStorage storage)
        {
            // GetFiles and GetFolders are copied into arrays first so deleting does not change
            // what is being enumerated. Path.GetFileName reduces each file entry to a name
            // relative to this folder, and files are removed before folders.
            foreach (var file in storage.GetFiles().ToArray()) storage.Delete(Path.GetFileName(file));
            foreach (var folder in storage.GetFolders().ToArray()) storage.Delete(folder);
        }
    }
}
