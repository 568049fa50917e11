// Stand-in for Google Play Games: the platform signs nobody in, so there is never anyone to sign out.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() { }

        public void SignOut() { }
    }
}
