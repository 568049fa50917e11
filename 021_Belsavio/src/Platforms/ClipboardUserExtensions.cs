using WelneLio.UI.Controls;

namespace Belsavio.Platforms
{
    public static class ClipboardUserExtensions
    {
        /// <summary>
        /// The clipboard controller is the one in the user's data bag.
        /// </summary>
        public static IClipboardController GetClipboardController(this IClipboardUser user)
        {
            return user.GetDataBagValue<IClipboardController>();
        }
    }
}
