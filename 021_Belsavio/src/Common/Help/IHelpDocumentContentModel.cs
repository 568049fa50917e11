/*
 * Declares one method through which help content produces its own HelpDialogResult.
 */
namespace Belsavio.Common.Help {
    /// <summary>
    /// 遊び方のコンテンツ内で、モーダルダイアログから緊急脱出をするためのインターフェース。
    /// </summary>
    public interface IHelpDocumentContentModel {
        HelpDialogResult CreateHelpDialogResult();
    }
}
