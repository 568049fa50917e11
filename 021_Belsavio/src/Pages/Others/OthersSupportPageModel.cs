/*
 * Supplies a support page with a support-mail description built once, the host part of a localized
 * support address, and a combined list of help entries taken from the group model.
 */
using System.Linq;
using Belsavio.Pages.Help;

namespace Belsavio.Pages.Others
{
    public class OthersSupportPageModel
    {
        private SupportEmailInfo _supportEmailInfo;

        public OthersSupportPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        private OthersGroupModel GroupModel { get; set; }

        public SupportEmailInfo SupportEmailInfo
        {
            // The SupportEmailInfo is built on the first read and reused afterwards. A later
            // change of world name or user code is not reflected in it.
            get { return _supportEmailInfo ?? (_supportEmailInfo = new SupportEmailInfo(GroupModel.ConfigModel, GroupModel.UserCode, GroupModel.PresentWorld.Name)); }
        }

        /// <summary>
        /// サポートメールアドレスのホスト名。
        /// </summary>
        /// <returns>ホスト名</returns>
        public string HostName
        {
            get
            {
                // The MailAddress constructor throws FormatException if the localized string is
                // not a valid address, so this getter can throw.
                var mailAddress = new System.Net.Mail.MailAddress(I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.SupportMailAddress);
                return mailAddress.Host;
            }
        }
        public HelpDetailContentModel[] HelpContentModels
        {
            // Known-issue entries come first, then FAQ entries. A new array is built on every
            // read.
            get { return GroupModel.GetKnownIssueContentModels().Concat(GroupModel.GetFaqContentModels()).ToArray(); }
        }
    }
}
