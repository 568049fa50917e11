
/*
 * Two result types for the portable account dialog: one carries an account, the other a login
 * history record.
 */
namespace Belsavio.Pages.Startup
{
  public class PortableAccountDialogResultAccount : IPortableAccountDialogResult
  {
    public DataModels.PortableAccount Account;
  }

  public class PortableAccountDialogResultHistory : IPortableAccountDialogResult
  {
    public DataModels.ClientLoginHistoryData History;
  }
}
