/*
 * Shortcuts for IChatApi: sending a message, getting a chat-engine ticket for a room, and
 * translating a message into a language. Each request overload passes CancellationToken.None and
 * null progress; the others build the request from their parameters and forward the token and
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class IChatApiExtensions {
		public static Task<SendChatMessageResponse> SendChatMessageAsync(this IChatApi api, SendChatMessageRequest arg)
		=> api.SendChatMessageAsync(arg, default, null);

		/// <summary>
		/// positions is declared nullable and is forwarded unchanged along with readId, message and
		/// reportId, in that constructor order.
		/// </summary>
		public static Task<SendChatMessageResponse> SendChatMessageAsync(this IChatApi api,  ChatId readId, string message, IEnumerable<GlobalPosition>? positions, ReportId reportId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.SendChatMessageAsync(new SendChatMessageRequest(readId, message, positions, reportId), ct, progress);

		public static Task<GetChatEngineTicketResponse> GetChatEngineTicketAsync(this IChatApi api, GetChatEngineTicketRequest arg)
		=> api.GetChatEngineTicketAsync(arg, default, null);

		public static Task<GetChatEngineTicketResponse> GetChatEngineTicketAsync(this IChatApi api,  string roomId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetChatEngineTicketAsync(new GetChatEngineTicketRequest(roomId), ct, progress);

		public static Task<TranslateChatMessageResponse> TranslateChatMessageAsync(this IChatApi api, TranslateChatMessageRequest arg)
		=> api.TranslateChatMessageAsync(arg, default, null);

		/// <summary>
		/// Translation identifies the message by ChatId, the same type used as readId when sending.
		/// </summary>
		public static Task<TranslateChatMessageResponse> TranslateChatMessageAsync(this IChatApi api,  ChatId id, string languageCode, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.TranslateChatMessageAsync(new TranslateChatMessageRequest(id, languageCode), ct, progress);
	}
}
