/*
 * Holds the current login token and the latest logged-in user.
 */
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public interface ILoginState
    {
        string LoginToken { get; set; }
        void DeleteLoginToken();
        
        User LatestLoginUser { get; set; }
    }
}
