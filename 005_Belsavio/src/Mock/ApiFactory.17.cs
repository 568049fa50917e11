using Belsavio.Client;
using Belsavio.DataModels.Mock;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
    }
}
