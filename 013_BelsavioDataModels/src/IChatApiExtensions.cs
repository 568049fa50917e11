/*
 * Chat helpers that gather message or translation arguments into request objects and forward them
 * to IChatApi.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IChatApiExtensions
    {
        /// <summary>
        /// All four fields are optional reference types and reach the request as null when left
        /// out.
        /// </summary>
        public static Task<SendChatMessageResponse> SendChatMessageAsync(this IChatApi api, ChatId readId = null, string message = null, GlobalPosition[] positions = null, ReportId reportId = null, CancellationToken ct = default(CancellationToken)) => api.SendChatMessageAsync(new SendChatMessageRequest(readId, message, positions, reportId), ct);

        /// <summary>
        /// chatServiceMessageId is a nullable long, so it may be sent unset.
        /// </summary>
        public static Task<TranslateChatMessageResponse> TranslateChatMessageAsync(this IChatApi api, ChatId id = null, long? chatServiceMessageId = null, string languageCode = null, CancellationToken ct = default(CancellationToken)) => api.TranslateChatMessageAsync(new TranslateChatMessageRequest(id, chatServiceMessageId, languageCode), ct);

    }
}
