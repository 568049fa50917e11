/*
 * Builds the long-press menu for one chat entry. The constructor stores the chat and field models
 * and the translator flag, then builds the button list once into Contents. Message and
 * system-message entries give up to ten move-to-position buttons, and field-boss help gives a
 * report button. Every entry then gets a copy button, plus a translate button when translation is
 * on and the entry's language differs from the current one. GetFieldBossAsync and
 * TranslateChatAsync back the report and translate buttons by passing the work to the field and
 * chat models.
 */
using WelneLio.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Common.Chat
{
    /// <summary>
    /// チャットメッセージを長押しした時のメニューModel
    /// </summary>
    public class ChatMessageMenuDialogModel : DisposeOnDetachingBindableBase
    {
        public ChatMessageMenuDialogModel(ChatModel chat, FieldModel field, ChatContent content, bool isTransratorEnabled)
        {
            // Every field and ChatContent must be assigned before Contents is built, because
            // ToContentModels reads ChatContent and _isTranslatorEnabled.
            _chatModel = chat;
            _fieldModel = field;
            _isTranslatorEnabled = isTransratorEnabled;
            ChatContent = content;
            // ToArray runs the lazy iterator once, so the buttons are fixed at construction and
            // later language changes do not alter them.
            Contents = ToContentModels().ToArray();
        }

        // 翻訳機能用
        ChatModel _chatModel;
        // フィールドBoss詳細用
        FieldModel _fieldModel;
        // 翻訳機能が有効かどうか
        bool _isTranslatorEnabled;

        // 利用チャットコンテンツ
        public ChatContent ChatContent { get; private set; }

        // タイトル
        public string Title
        {
            // Read from the content each time rather than cached.
            get { return ChatContent.UserOutline.Name; }
        }

        // 表示されるコンテンツ
        public ChatMessageMenuContentModel[] Contents { get; private set; }

        IEnumerable<ChatMessageMenuContentModel> ToContentModels()
        {
            switch (ChatContent.Discriminator)
            {
                case ChatContentType.Message:
                // Unknown discriminators share the Message branch and are cast to
                // ChatContentMessage like a plain message.
                default:
                    var content = (ChatContentMessage)ChatContent;
                    // A null position list adds no move buttons, so the menu still offers copy and
                    // possibly translate.
                    if (content.Positions != null)
                    {
                        foreach (var m in ToChatMessageMenuContentModels(content.Positions).ToArray())
                        {
                            yield return m;
                        }
                    }
                    break;

                case ChatContentType.SystemMessage:
                    var systemContent = (ChatContentSystemMessage)ChatContent;
                    if (systemContent.Positions != null)
                    {
                        foreach (var m in ToChatMessageMenuContentModels(systemContent.Positions).ToArray())
                        {
                            yield return m;
                        }
                    }
                    break;

                case ChatContentType.FieldBossHelp:
                    yield return new ChatMessageMenuContentModel(ScriptLocalization.TermDefinition_ChatMessageMenuDialog.ShowReport,
                                                                 ChatMessageMenuContentResult.ButtonType.ShowReport);
                    break;
            }

            // Added after the switch, so copy is always the last button before translate, whatever
            // the content type.
            yield return new ChatMessageMenuContentModel(ScriptLocalization.TermDefinition_ChatMessageMenuDialog.CopyAllText,
                                                         ChatMessageMenuContentResult.ButtonType.CopyMessage);

            // 翻訳 : 機能が有効 && チャットの言語が現在の言語設定と異なる場合
            if (_isTranslatorEnabled && !ChatContent.LanguageCode.Equals(LocalizationManager.CurrentLanguageCode))
            {
                yield return new ChatMessageMenuContentModel(ScriptLocalization.TermDefinition_ChatMessageMenuDialog.Translate,
                                                             ChatMessageMenuContentResult.ButtonType.TranslateMessage);
            }
        }

        IEnumerable<ChatMessageMenuContentModel> ToChatMessageMenuContentModels(GlobalPosition[] positions)
        {
            // Only the first ten positions become buttons, in their original order; for example,
            // 14 positions give 10 move buttons and the other 4 are dropped.
            return positions.Take(10).Select(x =>
            {
                return new ChatMessageMenuContentModel(
                     string.Format(ScriptLocalization.TermDefinition_ChatMessageMenuDialog.MoveToFormat, x.Format()),
                     ChatMessageMenuContentResult.ButtonType.GoToFieldPosition, x);
            });
        }
    
        /// <summary>
        /// フィールドボス詳細を取得する
        /// </summary>
        public Task<FieldDetailFieldBoss> GetFieldBossAsync(CancellationToken ct)
        {
            // The cast assumes a field-boss help entry, so call this only for the ShowReport
            // button.
            return _fieldModel.GetFieldDetailsAsync(((ChatContentFieldBossHelp)ChatContent).Position.Position, 0, ct)
                              .OnSuccess(fields =>
                              {
                                  var f = fields.FirstOrDefault();
                                  // This yields null when no detail comes back or when the first
                                  // detail is not a field boss.
                                  return f as FieldDetailFieldBoss;
                              });
        }

        /// <summary>
        /// チャット欄の翻訳を実施する
        /// </summary>
        public Task<TranslateChatMessageResponse> TranslateChatAsync(CancellationToken ct)
        {
            // 現在のユーザーの言語設定
            return _chatModel.TranslateChatMessageAsync(ChatContent.Id, ChatContent.ChatServiceMessageId, LocalizationManager.CurrentLanguageCode, ct);
        }
    }
}
