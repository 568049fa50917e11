using System;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Dialog
{
    /// <summary>
    /// The dialog that tells of a failed server call.
    /// </summary>
    public static class ExceptionHandlingDialog
    {
        /// <summary>
        /// A failed server call and the data context of the view it failed for: Push shows the
        /// error's message through the dialog group of the view that pushes it.
        /// </summary>
        public class ApiExceptionHandlingParameter
        {
            public ApiExceptionHandlingParameter(Exception exception, object dataContext)
            {
                Exception = exception;
                DataContext = dataContext;
            }

            public Exception Exception { get; private set; }

            public object DataContext { get; private set; }

            public bool Push(IDialogUser user)
            {
                user.GetDialogGroup().ShowConfirmationMessageAsync(Exception.GetBaseException().Message).FireAndForget();
                return true;
            }
        }
    }
}
