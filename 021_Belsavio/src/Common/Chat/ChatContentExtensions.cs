/*
 * Extension helpers that derive two display details from a ChatContent: the background style it
 * uses, and the time elapsed since it was sent, as text.
 */
using System.Linq;
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Common.Chat
{
    static public class ChatContentExtensions
    {
        static public ChatContentBackgroundType BackgroundType(this ChatContent content)
        {
            switch (content.Discriminator)
            {
                case ChatContentType.FieldBossHelp:
                    return ChatContentBackgroundType.FieldBossHelp;

                case ChatContentType.SystemMessage:
                    return ChatContentBackgroundType.System;

                case ChatContentType.Report:
                    return ChatContentBackgroundType.Report;

                // Any other discriminator is cast to ChatContentMessage, so content of another
                // type reaching this branch throws InvalidCastException. At least one position
                // gives Position, while null or empty Positions gives Normal.
                default:
                    var chatMessageContent = (ChatContentMessage)content;

                    if (chatMessageContent.Positions != null && chatMessageContent.Positions.Any())
                        return ChatContentBackgroundType.Position;

                    return ChatContentBackgroundType.Normal;
            }
        }

        static public string FormattedElapsedTime(this ChatContent content)
        {
            // With no elapsed value the result is an empty string, not null.
            if (content.ElapsedFromSentDate.HasValue)
                return content.ElapsedFromSentDate.Value.FormatPast();
            else
                return string.Empty;
        }
    }
}
