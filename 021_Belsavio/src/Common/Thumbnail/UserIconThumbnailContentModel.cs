
/*
 * Model for a user icon thumbnail that holds only the image id; its quantity is hidden with a
 * count of 1.
 */
using UnityEngine;
using Belsavio.DataModels;

namespace Belsavio.Common.Thumbnail
{
    public class UserIconThumbnailContentModel : ThumbnailContentModelBase
    {
        public UserIconThumbnailContentModel(int imageId)
            :base(QuantityDisplayMode.Hidden, 1)
        {
            ImageId = imageId;
        }

        public int ImageId { get; private set; }
    }
}
