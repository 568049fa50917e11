/*
 * Wires three selection events of the field layout model to the dialog view. A detail selection
 * shows the detail dialog and may send a scout. A cell selection shows the cell info dialog. A
 * march selection shows the movable-object dialog for that job. The detail and cell handlers write
 * the chosen transition back to args.Response. Disposing the returned object removes all three
 * subscriptions together.
 */
using System;
using System.Reactive.Disposables;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models.FieldObjectSelection;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{
    ///<summary>
    /// フィールドダイアログの拡張メソッドを定義します。
    ///</summary>
    public static partial class FieldDialogExtensions
    {
        /// <summary>
        /// フィールドに合わせて各ダイアログを表示します。
        /// </summary>
        public static IDisposable Subscribe(this FieldLayoutModel field, IFieldDialogView dialogView)
        {
            IDisposable subDetail =
                field.FieldDetailSelected.Subscribe(
                    async (sender, args) =>
            {
                FieldDetail detail = args.DetailHolder.Item;

                FieldDetailDialogModel dialog
                    = field.Terrain.GetDetailDialogModel(detail.Position, args.DetailHolder);
                FieldTransition? response = await dialogView.ShowDetailAsync(dialog, args.CancellationToken);

                // When Scout is chosen, the scout is sent and the new march is selected only if
                // automatic operation tracking is on. The handler then returns without setting
                // args.Response.
                if (response == FieldTransition.Scout)
                {
                    JobMarch job = await dialog.Scout.ScoutAsync();
                    if (field.OptionModel.IsAutomaticallyTrackingOperation)
                        field.SelectJob(job);

                    return;
                }

                args.Response = response;
            });

            IDisposable subCell =
                field.CellSelected.Subscribe(
                    async (sender, args) =>
            {
                FieldCellDialogModel dialog
                    = field.Terrain.GetCellDialogModel(args.Position);
                FieldTransition? response
                    = await dialogView.ShowCellInfoAsync(dialog, args.CancellationToken);

                args.Response = response;
            });

            IDisposable subMarch =
                field.MarchSelected.Subscribe(
                    async (sender, args) =>
            {
                var jobHolder = field.Updater.Jobs.GetItemHolder(args.JobId);

                // An unknown JobId yields no holder, and in that case no dialog is shown.
                if (jobHolder != null)
                {
                    var job = new FieldMovableObjectDialogModel(jobHolder);
                    await dialogView.ShowMovableObjectAsync(job, args.CancellationToken);
                }
            });

            return new CompositeDisposable(subDetail, subCell, subMarch);
        }
    }
}
