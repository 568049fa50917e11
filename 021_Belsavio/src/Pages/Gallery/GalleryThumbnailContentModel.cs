/*
 * Holds a gallery thumbnail's number and whether it has not been acquired, both settable only
 * inside the class.
 */
using System;

namespace Belsavio.Pages.Gallery
{
    public class GalleryThumbnailContentModel
    {
        public GalleryThumbnailContentModel()
        {
        }

        #region プロパティ
        public int Number { get; private set; }

        public Boolean HasNotAcquired { get; private set; }

        #endregion // プロパティ
    }
}
