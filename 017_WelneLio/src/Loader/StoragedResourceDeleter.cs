/*
 * Clears the cache folder of one resource, derived from its URL by ToFolderPath, deleting every
 * cached version in it; a null storage makes Delete do nothing.
 */
using WelneLio.Storage;

namespace WelneLio.Loader
{
    public class StoragedResourceDeleter
    {
        private readonly string FolderPath;
        public IStorage Storage { get; }

        public StoragedResourceDeleter(GeneratedCommon.IResourceInfo info, IStorage storage)
        {
            this.Storage = storage;
            this.FolderPath = info.ToFolderPath();
        }

        public void Delete()
        {
            if (this.Storage == null) return;
            var targetFolder = this.Storage.OpenFolder(this.FolderPath);
            targetFolder.DeleteAll();
        }
    }
}
