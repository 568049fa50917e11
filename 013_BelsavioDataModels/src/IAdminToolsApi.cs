/*
 * Admin calls, each sending one request object and awaiting a task. Besides exception logging
 * there are a force-login user lookup, a force login and a forced SKU item purchase, each with its
 * own response type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	/// <summary>
	/// Every call takes an optional token; LogUnexpectedExceptionAsync returns only Null.
	/// </summary>
	public interface IAdminToolsApi {
		Task<GetForceLoginUserResponse> GetForceLoginUserAsync(GetForceLoginUserRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ForceLoginResponse> ForceLoginAsync(ForceLoginRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> LogUnexpectedExceptionAsync(LogUnexpectedExceptionRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(ForceBuySkuItemRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
