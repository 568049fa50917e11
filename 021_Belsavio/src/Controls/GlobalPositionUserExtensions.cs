/*
 * Lets any IGlobalPositionUser show a field position on the world map by passing the call to the
 * GlobalPositionManager held in its data bag, so that manager must be stored there before the
 * call.
 */
using Belsavio.DataModels;
using Belsavio.Pages;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common;

namespace Belsavio.Controls {
    /// <summary>
    /// GlobalPositionUserの拡張用クラスです。
    /// </summary>
    public static class GlobalPositionUserExtensions {
        /// <summary>
        /// ワールドマップにフィールドポジションを表示します（フォーカスつき）。
        /// </summary>
        /// <param name="user">ユーザー。</param>
        /// <param name="position">フィールドポジション。</param>
        /// <param name="ct">キャンセルトークン。</param>
        /// <param name="isFocused">フォーカスするかどうか。</param>
        /// <returns>表示完了のタスク。</returns>
        public static Task<bool> NavigateToFieldPositionAsync(this IGlobalPositionUser user, GlobalPosition position, CancellationToken ct, bool isFocused = true) {

            // The manager is looked up again on every call rather than kept, so whichever manager
            // the data bag holds at that moment is used.
            var manager = user.GetDataBagValue<GlobalPositionManager>();

            // The task and its bool come straight from the manager; isFocused is true unless the
            // caller passes false.
            return manager.NavigateToFieldPositionAsync(position, ct, isFocused);
        }
    }
}
