// Stand-in for the game engine: the Social API (Social, UnityEngine.SocialPlatforms); no platform signs anyone in here.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ShowLeaderboardUI();

        void ShowAchievementsUI();

        void ReportScore(long score, string board, Action<bool> callback);

        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }

    /// <summary>The platform of a player without a social service: authentication and reports fail, nothing is shown.</summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;

        public bool authenticated => false;

        /// <summary>
        /// Authentication always fails in this stub, unlike Unity's Local platform, which signs in
        /// a local user and reports success.
        /// </summary>
        public void Authenticate(Action<bool> callback) => callback(false);

        public void ShowLeaderboardUI() { }

        public void ShowAchievementsUI() { }

        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser => Active.localUser;

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
    }
}
