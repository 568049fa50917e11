/*
 * Describes how a login is to be made, with one constructor per login type. Each constructor sets
 * Type and only the properties that type uses; the rest stay null or 0.
 */
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public class LoginOption
    {
        internal enum LoginType
        {
            Normal,
            PortableAccount,
            SocialAccount,
            History,
            Force
        }
        
        internal LoginType Type { get; }

        /// <summary>
        /// Set only by the Force constructor; every other login type leaves it at 0.
        /// </summary>
        internal int ForceLoginUserId { get; }

        internal PortableAccount PortableAccount { get; }

        internal SocialAccount SocialAccount { get; }

        internal string LoginToken { get; }

        internal TorvatraAccount TorvatraAccount { get; }

        /// <summary>
        /// A normal login carries only the account.
        /// </summary>
        public LoginOption(TorvatraAccount torvatraAccount)
        {
            Type = LoginType.Normal;
            TorvatraAccount = torvatraAccount;
        }

        /// <summary>
        /// A forced login carries just a user id and has no account.
        /// </summary>
        public LoginOption(int forceLoginUserId)
        {
            Type = LoginType.Force;
            ForceLoginUserId = forceLoginUserId;
        }

        public LoginOption(PortableAccount portableAccount, TorvatraAccount torvatraAccount)
        {
            Type = LoginType.PortableAccount;
            PortableAccount = portableAccount;
            TorvatraAccount = torvatraAccount;
        }

        /// <summary>
        /// A social login carries only the social account and has no TorvatraAccount.
        /// </summary>
        public LoginOption(SocialAccount socialAccount)
        {
            Type = LoginType.SocialAccount;
            SocialAccount = socialAccount;
        }

        /// <summary>
        /// A history login resumes with a previously saved login token.
        /// </summary>
        public LoginOption(string loginToken, TorvatraAccount torvatraAccount)
        {
            Type = LoginType.History;
            LoginToken = loginToken;
            TorvatraAccount = torvatraAccount;
        }
    }
}
