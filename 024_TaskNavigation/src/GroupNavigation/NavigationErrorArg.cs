using System;

namespace TaskNavigation.GroupNavigation
{
    /// <summary>
    /// A navigation error; subscribers choose how navigation recovers.
    /// </summary>
    public class NavigationErrorArg
    {
        public NavigationErrorArg(Exception exception, string key)
        {
            Exception = exception;
            Key = key;
        }

        public Exception Exception { get; }

        /// <summary>
        /// The group whose flow failed.
        /// </summary>
        public string Key { get; }

        public NavigationFailbackMethod FailbackMethod { get; set; }

        /// <summary>
        /// The group to go to with NavigationFailbackMethod.NavigateTo.
        /// </summary>
        public string FailbackNavigateKey { get; set; }
    }

    /// <summary>
    /// Navigation can not go on (the group asked for does not exist).
    /// </summary>
    public class NavigationUnrecoverableException : Exception
    {
        public NavigationUnrecoverableException(string message, Exception innerException) : base(message, innerException) { }
    }
}
