// Stand-in for Google Play Games: the platform signs nobody in, so there is never anyone to sign out.
namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.Local
    {
        /// <summary>Makes the platform the engine's active social platform.</summary>
        public static void Activate() { UnityEngine.Social.Active = new PlayGamesPlatform(); }

        public void SignOut() { }
    }
}
