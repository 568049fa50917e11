namespace Belsavio.DataModels
{
    /// <summary>
    /// What other players think of a user, as the user's profile shows it.
    /// </summary>
    public class UserImpression
    {
    }
}
