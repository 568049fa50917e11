/*
 * Wraps a level-up summary model for the level-up dialog; ValiantImageId reads through to it on
 * every access.
 */
namespace Belsavio
{
    public class ValiantLevelupDialogModel
    {
        public ValiantLevelupDialogModel(ValiantLevelupConfirmDialogModel confirmDialogModel)
        {
            ConfirmDialogModel = confirmDialogModel;
        }

        public ValiantLevelupConfirmDialogModel ConfirmDialogModel { get; private set; }

        public int ValiantImageId => ConfirmDialogModel.ValiantImageId;
    }
}
