/*
 * Holds whether the board menu may be operated and whether the post is pinned, both set only in
 * the constructor.
 */
using GeneratedCommon.Data;

namespace Belsavio.Pages.Alliance
{
    public class AllianceBoardMenuDialogModel : BindableBase
    {
        public AllianceBoardMenuDialogModel(bool canOperate, bool isImportant)
        {
            CanOperate = canOperate;
            IsImportant = isImportant;
        }

        public bool CanOperate { get; private set; }

        public bool IsImportant { get; private set; }
    }
}
