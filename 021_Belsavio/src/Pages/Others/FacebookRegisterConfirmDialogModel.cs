using GeneratedCommon.Data;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// Input for the Facebook link dialog. Its values are fixed at construction.
    /// </summary>
    public class FacebookRegisterConfirmDialogModel : BindableBase
    {
        public FacebookRegisterConfirmDialogModel(string userName, string portableAccountId = null)
        {
            UserName = userName;
            PortableAccountId = portableAccountId;
        }

        public string UserName { get; private set; }
        public string PortableAccountId { get; private set; }

        /// <summary>
        /// True for both null and empty ids, so an empty string counts as no portable account.
        /// </summary>
        public bool IsError
        {
            get { return string.IsNullOrEmpty(PortableAccountId); }
        }
    }
}
