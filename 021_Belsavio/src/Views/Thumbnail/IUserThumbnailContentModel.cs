using Belsavio.DataModels;

namespace Belsavio.Views.Thumbnail
{
    /// <summary>
    /// A thumbnail that shows a player, or a system image in a player's place.
    /// </summary>
    public interface IUserThumbnailContentModel
    {
        bool IsUser { get; }

        IUser User { get; }
    }
}
