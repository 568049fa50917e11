/*
 * Test helpers that turn a user into an alliance leader with generated defaults, and wrap a user
 * with power and rank figures for alliance listings.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Mock
{
    internal static class UserMockExtensions
    {
        /// <summary>
        /// Unset fields get defaults: the name is the leader's name plus a fixed suffix, the tag is
        /// three letters derived from the name's hash code, the comment is empty, exp is 0 and
        /// power is 10. The leader is modified in place and returned.
        /// </summary>
        public static User CreateAlliance(
            this User leader,
            int id,
            string name = null,
            string tag = null,
            string comment = null,
            int? level = null,
            int? power = null,
            int? exp = null)
        {
            name = name ?? leader.Name + "の同盟";
            tag = tag ?? new string(ToAlphabeticTag(name.GetHashCode(), 3).ToArray());
            leader.Alliance = new AllianceOutline(
                new AllianceSummary(id, name, tag, 1),
                1, name, comment ?? "", exp ?? 0, 1, power ?? 10, null, true, null);
            leader.AllianceMembership = new AllianceMembership(5, null);

            return leader;
        }

        static IEnumerable<char> ToAlphabeticTag(int hashcode, int digits)
        {
            for (int i = 0; i < digits; ++i)
            {
                // Maps any hash, including a negative one, into 0..51: 0–25 become lowercase and
                // 26–51 uppercase. Example: 60 gives 8, 'i', then 1 gives 'b', then 0 gives 'a',
                // so "iba"; -1 gives 51, 'Z'.
                int k = (hashcode % 52 + 52) % 52;
                var isUpper = k >= 26;
                if (isUpper) k -= 26; // A-Z
                yield return (char)(k + (isUpper ? (int)'A' : (int)'a'));
                hashcode /= 52;
            }
        }

        /// <summary>
        /// Power is passed both formatted by ToSeparateString and as the raw number; both ranks
        /// default to 0.
        /// </summary>
        public static UserForAlliance ToUserForAlliance(
            this User user,
            long power,
            int totalRank = 0,
            int weeklyRank = 0) => new UserForAlliance
            {
                User = user.ToOutline(),
                Power = new AchievementRanking(null, power.ToSeparateString(), power, totalRank, weeklyRank)
            };
    }
}
