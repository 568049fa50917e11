/*
 * Shortcuts for ICollaborationApi that validate or activate a CollaborationCode. A prebuilt
 * request is sent with no cancellation or progress; the code overloads wrap the value and forward
 * the caller's token and progress.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class ICollaborationApiExtensions {
		public static Task<ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(this ICollaborationApi api, ValidateCollaborationCodeRequest arg)
		=> api.ValidateCollaborationCodeAsync(arg, default, null);

		public static Task<ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(this ICollaborationApi api,  CollaborationCode code, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ValidateCollaborationCodeAsync(new ValidateCollaborationCodeRequest(code), ct, progress);

		public static Task<ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(this ICollaborationApi api, ActivateCollaborationCodeRequest arg)
		=> api.ActivateCollaborationCodeAsync(arg, default, null);

		/// <summary>
		/// Takes the same CollaborationCode type as the validate overload, so the method name alone
		/// decides which endpoint receives it.
		/// </summary>
		public static Task<ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(this ICollaborationApi api,  CollaborationCode code, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ActivateCollaborationCodeAsync(new ActivateCollaborationCodeRequest(code), ct, progress);
	}
}
