/*
 * Carries the starting contents of a report mail being composed: the subject, the body, the
 * recipient users and the mail being quoted, if any. Two factories build the common cases, which
 * are a fresh mail to one user and a reply. The recipients can be replaced later.
 */
using System;
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
    public class ReportMailCreationInfo
    {
        internal ReportMailCreationInfo(
            string subject,
            string body,
            IEnumerable<IUser> users,
            IReportMail quotedMail)
        {
            Subject = subject;
            Body = body;
            SendUsers = users;
            QuotedMail = quotedMail;
        }

        public string Subject { get; private set; }
        public string Body { get; private set; }
        public IEnumerable<IUser> SendUsers { get; private set; }
        public IReportMail QuotedMail { get; private set; }

        public void InvalidateSendUsers(IEnumerable<IUser> users)
        {
            SendUsers = users;
        }

        /// <summary>
        /// The subject and body are blank and there is no quoted mail, so a view model built from
        /// this treats the mail as not a reply.
        /// </summary>
        public static ReportMailCreationInfo NewTo(IUser user)
        {
            return new ReportMailCreationInfo(
                string.Empty, 
                string.Empty,
                new[]
                 {
                     user,
                 }, null);
        }

        public static ReportMailCreationInfo Reply(IReportMail quoteMail)
        {
            // subject
            var title = quoteMail.GetReport().Title;
            // The prefix is added only once: "Hello" becomes "Re.Hello", and replying to
            // "Re.Hello" keeps "Re.Hello".
            if (!title.StartsWith("Re."))
            {
                title = "Re." + title;
            }
                // A reply is addressed only to the quoted mail's sender, and its body starts
                // empty.
                var users = new[]
                {
                    quoteMail.SendUserOutline
                };
            return new ReportMailCreationInfo(
                title, 
                string.Empty,
                users, 
                quoteMail);
        }
    }
}
