using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages.Others {
  /// <summary>
  /// Thin pass-through so the page reaches the login model only through its group model.
  /// </summary>
  public class OthersAccountPageModel : DisposeOnDetachingBindableBase {
    public OthersAccountPageModel( OthersGroupModel groupModel ) {
      this.GroupModel = groupModel;
    }
    private OthersGroupModel GroupModel { get; set; }

    private LoginModel LoginModel { get { return this.GroupModel.LoginModel; } }
    
    public Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync( SocialAccount account, CancellationToken ct ) {
      return this.LoginModel.GetSocialAccountOtherAssociationAsync( account, ct );
    }

    /// <summary>
    /// Returns an empty string on success (the login model keeps the login token that registration
    /// answers). Any other value is handled by the page as an "already in use" error.
    /// </summary>
    public Task<string> RegisterSocialAccountAsync( SocialAccount account, CancellationToken ct ) {
      return this.LoginModel.RegisterSocialAccountAsync( account, ct ).OnSuccess( _ => string.Empty );
    }
  }
}
