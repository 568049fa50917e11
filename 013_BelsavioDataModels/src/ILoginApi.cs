namespace Belsavio.DataModels
{
    /// <summary>
    /// The calls the login goes through: server address, settings, policy, registration and the
    /// plain, forced, portable-account and social-account logins.
    /// </summary>
    public interface ILoginApi : IStartupApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi
    {
    }
}
