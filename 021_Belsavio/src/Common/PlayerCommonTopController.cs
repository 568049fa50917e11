namespace Belsavio.Common
{
    /// <summary>
    /// The player's common top: where its dialog is.
    /// </summary>
    public class PlayerCommonTopController
    {
        public const string UrlAssetName = "PlayerCommonTop";
    }

    /// <summary>
    /// The model of the player's common top, for the player it is opened with.
    /// </summary>
    public class PlayerCommonTopModel
    {
        public PlayerCommonTopModel(DataModels.User player)
        {
            Player = player;
        }

        public DataModels.User Player { get; private set; }
    }
}
