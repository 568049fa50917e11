/*
 * Opens the field's detail, cell and movable object dialogs; each returns a task that completes
 * when its dialog closes and takes a cancellation bundle typed by CancelReason.
 */
using System.Threading.Tasks;
using CancelReason = Belsavio.Models.FieldObjectSelection.CancelReason;
using GeneratedCommon.Tasks;
using FieldTransition = Belsavio.Models.FieldObjectSelection.FieldTransition;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The detail and cell dialogs yield a nullable FieldTransition for the next step, while the
    /// movable object dialog yields no result.
    /// </summary>
    public interface IFieldDialogView
    {
        /// <summary>
        /// 詳細ウィンドウを開く。閉じられたタイミングで終了する Task を返す。
        /// </summary>
        Task<FieldTransition?> ShowDetailAsync(FieldDetailDialogModel detail, CancellationTokenBundle<CancelReason> ct);
        
        /// <summary>
        /// セルウィンドウを開く。閉じられたタイミングで終了する Task を返す。
        /// </summary>
        Task<FieldTransition?> ShowCellInfoAsync(FieldCellDialogModel cell, CancellationTokenBundle<CancelReason> ct);
        
        /// <summary>
        /// 目的地ウィンドウを開く。閉じられたタイミングで終了する Task を返す。
        /// </summary>
        Task ShowMovableObjectAsync(FieldMovableObjectDialogModel model, CancellationTokenBundle<CancelReason> ct);
    }
}
