/*
 * Presents Unity PlayerPrefs as a storage tree by flattening each path into one key: the path is
 * appended to the base path with an underscore. A folder is only a longer key prefix, so opening
 * one yields another instance with that prefix. Files are read and written through
 * PlayerPrefsStream on the combined key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace WelneLio.Storage
{
    public class PlayerPrefsStorage : ILocalStorage
    {
        public String BasePath { get; }

        public PlayerPrefsStorage(String basePath)
        {
            BasePath = basePath;
        }

        private String CombineWithBasePath(String path)
        {
            // Example: base "save" and path "slot1" give the key "save_slot1"; folder "a" then
            // file "b" gives "save_a_b".
            return BasePath + "_" + path;
        }

        public IStorage OpenFolder(String path)
        {
            String basePath = CombineWithBasePath(path);
            return new PlayerPrefsStorage(basePath);
        }

        public void Delete()
        {
        }

        public void Delete(String path)
        {
            PlayerPrefs.DeleteKey(CombineWithBasePath(path));
        }

        public Boolean Exists(String path)
        {
            return PlayerPrefs.HasKey(CombineWithBasePath(path));
        }

        public Stream OpenRead(String path)
        {
            return new PlayerPrefsStream(CombineWithBasePath(path));
        }

        public Stream OpenWrite(String path)
        {
            // Removing the key first makes the new stream start empty, so a write replaces the old
            // value instead of overlaying it.
            Delete(path);
            return new PlayerPrefsStream(CombineWithBasePath(path));
        }

        /// <summary>
        /// Returns an empty sequence whatever keys exist under this prefix.
        /// </summary>
        public IEnumerable<String> GetFiles()
        {
            return Enumerable.Empty<String>();
        }

        public IEnumerable<String> GetFolders()
        {
            return Enumerable.Empty<String>();
        }

        public void Move(String sourceFileName, String destFileName)
        {
            throw new NotImplementedException();
        }

        public void Copy(String sourceFileName, String destFileName, Boolean overwrite)
        {
            throw new NotImplementedException();
        }
    }
}
