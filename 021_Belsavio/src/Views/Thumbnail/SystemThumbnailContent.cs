/*
 * Holds a thumbnail view for a system image together with its view model. The view binds the
 * model's ImageId and colour transition when it starts, and again on each non-null data-context
 * change. The model always passes Hidden and quantity 1 to its base. Through
 * IUserThumbnailContentModel it reports IsUser as false and User as null, so code reading that
 * interface sees no user behind it. Its shared comparer treats two models as equal when their
 * image IDs match.
 */
using System;
using Belsavio.Common.Thumbnail;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Views.Thumbnail
{
    /// <summary>
    /// Displays a system image.
    /// </summary>
    [DataContextType(typeof(SystemThumbnailContentModel))]
    public class SystemThumbnailContent : ThumbnailBase, IDataContextType
    {
        /// <inheritdoc cref="IDataContextType" />
        Type IDataContextType.DataContextType { get { return typeof(SystemThumbnailContentModel); } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public SystemThumbnailContentModel ViewModel { get { return (SystemThumbnailContentModel)DataContext; } }

        private void OnStart()
        {
            // Later data contexts are handled here; the check below binds a model set before
            // start.
            DataContextChanged.Subscribe(
                dc =>
                {
                    // A null data context keeps the last drawn image.
                    if (ViewModel == null)
                    {
                        return;
                    }
                    SetBindingThis(ViewModel);
                });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(SystemThumbnailContentModel value)
        {
            if (value != null)
            {
                // The image is set before the colour transition.
                SetSystemThumbnail(value.ImageId);
                SetColorTransition(value.ColorTransition);
            }
        }
    }

    /// <summary>
    /// ViewModel for <see cref="SystemThumbnailContent" />
    /// </summary>
    public class SystemThumbnailContentModel : ThumbnailContentModelBase, IUserThumbnailContentModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemThumbnailContentModel" /> class.
        /// </summary>
        /// <param name="name">Image Name</param>
        public SystemThumbnailContentModel(Belsavio.ResourceModel.AssetManagerExtensions.SystemThumbnailName name) : this((int)name)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemThumbnailContentModel" /> class.
        /// </summary>
        /// <param name="imageId">Image ID</param>
        public SystemThumbnailContentModel(int imageId) : base(DataModels.QuantityDisplayMode.Hidden, 1)
        {
            // The enum constructor chains here through (int)name, so a SystemThumbnailName and its
            // integer value give the same ImageId.
            ImageId = imageId;
        }

        /// <summary>
        /// A single shared instance. It compares only ImageId, so it can deduplicate or look up
        /// models by image.
        /// </summary>
        public static readonly System.Collections.Generic.IEqualityComparer<SystemThumbnailContentModel> EqualityComparer = new SystemThumbnailContentModelEqualityComparer();

        /// <inheritdoc/>
        bool IUserThumbnailContentModel.IsUser { get { return false; } }

        /// <inheritdoc/>
        DataModels.IUser IUserThumbnailContentModel.User { get { return null; } }

        /// <summary>
        /// Gets the system image.
        /// </summary>
        public int ImageId { get; private set; }

        /// <inheritdoc cref="EqualityComparer" />
        public class SystemThumbnailContentModelEqualityComparer : System.Collections.Generic.IEqualityComparer<SystemThumbnailContentModel>
        {
            /// <inheritdoc />
            public bool Equals(SystemThumbnailContentModel x, SystemThumbnailContentModel y)
            {
                // Colour transition is ignored: two models with ImageId 3, one Enabled and one
                // Disabled, compare equal.
                return (x.ImageId == y.ImageId);
            }

            /// <inheritdoc />
            public int GetHashCode(SystemThumbnailContentModel obj)
            {
                // Matches Equals by hashing only ImageId, so models that compare equal always
                // share a hash.
                return obj.ImageId.GetHashCode();
            }
        }
    }
}
