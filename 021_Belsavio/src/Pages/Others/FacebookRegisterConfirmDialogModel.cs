using GeneratedCommon.Data;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// Input for the Facebook link dialog. Its values are fixed at construction.
    /// </summary>
    public class FacebookRegisterConfirmDialogModel : BindableBase, System.IDisposable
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
            get { return Message != null ? Mode == FacebookRegisterConfirmMode.Back : string.IsNullOrEmpty(PortableAccountId); }
        }

        /// <summary>
        /// A message with the buttons of the mode: Back closes only, YesNo asks.
        /// </summary>
        public FacebookRegisterConfirmDialogModel(string message, FacebookRegisterConfirmMode mode)
        {
            Message = message;
            Mode = mode;
        }

        public string Message { get; private set; }
        public FacebookRegisterConfirmMode Mode { get; private set; }

        /// <summary>
        /// The button that closed the dialog; set by the page that opened it.
        /// </summary>
        public FacebookRegisterConfirmDialogResult Result { get; set; }

        /// <summary>
        /// The model holds nothing to release; Result stays readable.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public enum FacebookRegisterConfirmMode
    {
        Back,
        YesNo,
    }

    public enum FacebookRegisterConfirmDialogResult
    {
        No,
        Yes,
    }
}
