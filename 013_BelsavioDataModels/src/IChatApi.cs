/*
 * Chat calls: send and translate a message through request objects, and request a token with no
 * argument.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IChatApi {
		Task<SendChatMessageResponse> SendChatMessageAsync(SendChatMessageRequest arg, CancellationToken ct = default(CancellationToken));
		Task<RequestTokenResponse> RequestTokenAsync(CancellationToken ct = default(CancellationToken));
		Task<TranslateChatMessageResponse> TranslateChatMessageAsync(TranslateChatMessageRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
