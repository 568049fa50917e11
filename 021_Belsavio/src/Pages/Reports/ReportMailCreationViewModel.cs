/*
 * Holds the editable state of a report mail being composed and calls ReportGroupModel to send or
 * translate it. Subject, body and the recipient list raise property change notifications that the
 * view listens to. The recipient list is the same object as the private list, so removals edit it
 * in place. Whether the mail is a reply, and which report it answers, both come from QuotedMail.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using JetBrains.Annotations;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Reports
{
    public class ReportMailCreationViewModel : BindableBase
    {
        #region Private Structs

        /// <summary>
        /// Backing storage for the notifying properties, so that SetProperty can take each field by
        /// ref.
        /// </summary>
        private struct NotifyRecord
        {
            public string Subject;
            public string Body;
            public IList DestinationUsers;
        }   

        #endregion

        #region Fields

        private NotifyRecord _value;

        private readonly ReportGroupModel _groupModel;
        private List<ReportMailAddressSelectionContentModel> _destinationUsers;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ReportMailCreationViewModel"/> class.
        /// </summary>
        public ReportMailCreationViewModel(ReportGroupModel groupModel, ReportMailCreationInfo info)
        {
            _groupModel = groupModel;

            // Without info the mail starts blank, with no recipients and no quoted mail, so
            // IsReply is false.
            if (info != null)
            {
                QuotedMail = info.QuotedMail;
                _destinationUsers =
                    info.SendUsers.Select(u => CreateContentModel(u)).ToList();
                Subject = info.Subject;
                Body = info.Body;
            }
            else
            {
                QuotedMail = null;
                _destinationUsers = new List<ReportMailAddressSelectionContentModel>();
                Subject = string.Empty;
                Body = string.Empty;
            }

            // From here on, DestinationUsers and _destinationUsers refer to the same list.
            DestinationUsers = _destinationUsers;
        }

        #endregion

        #region Properties

        [UsedImplicitly(ImplicitUseKindFlags.Access)]
        private static readonly PropertyChangedEventArgs SubjectProperty = new PropertyChangedEventArgs("Subject");

        public string Subject
        {
            get { return _value.Subject; }
            set { SetProperty(ref _value.Subject, value, SubjectProperty); }
        }

        [UsedImplicitly(ImplicitUseKindFlags.Access)]
        private static readonly PropertyChangedEventArgs BodyProperty = new PropertyChangedEventArgs("Body");

        public string Body
        {
            get { return _value.Body; }
            set { SetProperty(ref _value.Body, value, BodyProperty); }
        }

        [UsedImplicitly(ImplicitUseKindFlags.Access)]
        private static readonly PropertyChangedEventArgs DestinationUsersProperty = new PropertyChangedEventArgs("DestinationUsers");

        public IList DestinationUsers
        {
            get { return _value.DestinationUsers; }
            set { SetProperty(ref _value.DestinationUsers, value, DestinationUsersProperty); }
        }

        public bool IsReply => QuotedMail != null;

        public IReportMail QuotedMail { get; private set; }

        /// <summary>
        /// Null for a new mail. For a reply it is the quoted mail's report, which is sent as the
        /// reply target and used for translation.
        /// </summary>
        private ReportId ReplyToReportId => IsReply ? QuotedMail.ReportId : null;

        public int DestinationUserCount => DestinationUsers?.Count ?? 0;

        /// <summary>
        /// True only when translation is enabled, the mail is a reply, and the quoted mail's
        /// language differs from the current one. A quoted mail already in the current language
        /// offers no translation.
        /// </summary>
        public bool CanTranslate => _groupModel.IsTranslatorEnabled && IsReply &&
                                !QuotedMail.LanguageCode.Equals(I2.Loc.LocalizationManager.CurrentLanguageCode);

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new info from the current state, mapping the recipient content models back to
        /// their users.
        /// </summary>
        public ReportMailCreationInfo CreateReportMailCreationInfo()
        {
            return new ReportMailCreationInfo(
                Subject, 
                Body, 
                _destinationUsers.Select(x => x.User).ToArray(), 
                QuotedMail);
        }

        public ReportMailAddressSelectionContentModel CreateContentModel(IUser user)
        {
            return new ReportMailAddressSelectionContentModel(user, true);
        }

        /// <summary>
        /// The list is edited in place, so the change is raised by hand to make the view refresh
        /// its list and count.
        /// </summary>
        public void Remove(ReportMailAddressSelectionContentModel vm)
        {
            _destinationUsers.Remove(vm);
            OnPropertyChanged(DestinationUsersProperty);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sends the recipients' ids with the subject, the body and the reply target, and sets
        /// IsSent only when the send succeeds.
        /// </summary>
        public Task SendMailAsync(CancellationToken ct)
        {
            var ids = _destinationUsers.Select(x => x.User.Id).ToArray();
            return _groupModel.SendMailAsync(ids, Subject, Body, ReplyToReportId, ct).OnSuccess(() => IsSent = true);
        }

        public bool IsSent { get; set; }

        public Task<TranslateMailResponse> TranslateMailAsync(CancellationToken ct)
        {
            return _groupModel.TranslateMailAsync(ReplyToReportId, I2.Loc.LocalizationManager.CurrentLanguageCode, ct);
        }

        #endregion
    }
}
