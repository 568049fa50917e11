/*
 * Stores string values by key, one file per key named key plus an extension, inside a folder
 * reached through IStorage. The folder storage resolves every relative path against its base
 * folder and creates that folder on construction and in OpenFolder. The key-value constructors
 * that take base and local paths therefore make both folders before any read or write. Missing
 * keys read as null, and deleting one does nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelneLio.Storage
{
    public class LocalFolderKeyValueStorage : IKeyValueStorage
    {
        /// <summary>
        /// Every read, write, delete and key listing goes through this folder.
        /// </summary>
        IStorage _store;
        string _extension;

        /// <summary>
        /// Uses ".dat" when no extension is given.
        /// </summary>
        public LocalFolderKeyValueStorage(string basePath, string localPath)
           : this(basePath, localPath, ".dat")
        {

        }

        /// <summary>
        /// Opens localPath under basePath, creating both folders if they are missing.
        /// </summary>
        public LocalFolderKeyValueStorage(string basePath, string localPath, string extension)
            : this(new LocalFolderStorage(basePath).OpenFolder(localPath), extension)
        {
        }

        public LocalFolderKeyValueStorage(IStorage store)
            : this(store, ".dat")
        {

        }

        public LocalFolderKeyValueStorage(IStorage store, string extension)
        {
            _store = store;
            _extension = extension;
        }

        /// <summary>
        /// Key "a" with ".dat" gives the file "a.dat". The key is used as given, with no escaping.
        /// </summary>
        string GetPath(string key) => key + _extension;

        public string Read(string key)
        {
            var path = GetPath(key);
            // A missing key returns null instead of throwing.
            if (!_store.Exists(path)) return null;
            else return _store.ReadString(path);
        }

        public void Write(string key, string value)
        {
            _store.Write(GetPath(key), value);
        }

        public void Delete(string key)
        {
            var path = GetPath(key);
            // Deleting an absent key is a no-op.
            if (!_store.Exists(path)) return;
            _store.Delete(path);
        }

        /// <summary>
        /// The names of the files that end in the extension, less the extension; other files are
        /// skipped.
        /// </summary>
        public IEnumerable<string> Keys
        {
            get
            {
                foreach (var it in _store.GetFiles())
                {
                    // GetFiles yields full paths, so the folder part is stripped first.
                    var name = Path.GetFileName(it);
                    if (!name.EndsWith(_extension, System.StringComparison.Ordinal)) continue;
                    // For "a.dat", the four characters of ".dat" are cut, giving "a".
                    var key = name.Substring(0, name.Length - _extension.Length);
                    yield return key;
                }
            }
        }
    }

    public class LocalFolderStorage : ILocalStorage
    {
        public string BasePath { get; }

        public LocalFolderStorage(string basePath)
        {
            BasePath = basePath;
            // Creates the folder and any missing parents; an existing folder is left as it is.
            Directory.CreateDirectory(basePath);
        }

        public IStorage OpenFolder(string path)
        {
            var fullPath = Path.Combine(BasePath, path);
            Directory.CreateDirectory(fullPath);
            // The returned storage has the combined path as its base, so its paths resolve below
            // this folder.
            return new LocalFolderStorage(fullPath);
        }

        public void Delete()
        {
            DeleteIfExists(BasePath);
        }

        public void Delete(string path)
        {
            var fullPath = Path.Combine(BasePath, path);
            DeleteIfExists(fullPath);
        }

        static void DeleteIfExists(string fullPath)
        {
            // The folder is checked first, so a directory is removed with all its contents. A path
            // that matches neither a folder nor a file is ignored.
            if (Directory.Exists(fullPath))
            {
                Directory.Delete(fullPath, true);
            }
            else if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
        }

        public bool Exists(string path)
        {
            var fullPath = Path.Combine(BasePath, path);
            return Directory.Exists(fullPath)
                || File.Exists(fullPath);
        }

        public Stream OpenRead(string path)
        {
            var fullPath = Path.Combine(BasePath, path);
            // FileShare.ReadWrite lets other handles go on writing while this stream reads. A
            // missing file throws.
            return File.Open(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public Stream OpenWrite(string path)
        {
            var fullPath = Path.Combine(BasePath, path);
            // FileMode.Create truncates an existing file or makes a new one.
            return File.Open(fullPath, FileMode.Create);
        }

        public void Move(string sourceFileName, string destFileName)
        {
            var fullSourcePath = Path.Combine(BasePath, sourceFileName);
            var fullDestPath = Path.Combine(BasePath, destFileName);
            MoveIfExists(fullSourcePath, fullDestPath);
        }

        static void MoveIfExists(string sourceFileName, string destFileName)
        {
            // Unlike Delete, a missing source throws FileNotFoundException.
            if (Directory.Exists(sourceFileName))
            {
                Directory.Move(sourceFileName, destFileName);
            }
            else if (File.Exists(sourceFileName))
            {
                File.Move(sourceFileName, destFileName);
            }
            else
            {
                throw new FileNotFoundException(sourceFileName);
            }
        }

        public void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            var fullSourcePath = Path.Combine(BasePath, sourceFileName);
            var fullDestPath = Path.Combine(BasePath, destFileName);
            // Only files are copied; a folder source throws as if it were missing.
            if (File.Exists(fullSourcePath))
            {
                File.Copy(fullSourcePath, fullDestPath, overwrite);
            }
            else
            {
                throw new FileNotFoundException(fullSourcePath);
            }
        }

        public IEnumerable<string> GetFiles()
        {
            var files = Directory.GetFiles(BasePath);
            return files;
        }

        public IEnumerable<string> GetFolders()
        {
            // Folders are returned as bare names, while GetFiles returns full paths.
            var folders = Directory.GetDirectories(BasePath)
                .Select(x => Path.GetFileName(x));
            return folders;
        }
    }
}
