/*
 * Named integer codes for the operation page's visual states, running from Close at 0 to
 * OperationDetail at 3, kept as plain constants rather than an enum.
 */
namespace Belsavio.Pages.Operation
{
    class OperationVisualState
    {
        /// <summary>Close</summary>
        public const int Close = 0;
        /// <summary>OperationList</summary>
        public const int OperationList = 1;
        /// <summary>OperationCancelation</summary>
        public const int OperationCancelation = 2;
        /// <summary>OperationDetail</summary>
        public const int OperationDetail = 3;
    }
}
