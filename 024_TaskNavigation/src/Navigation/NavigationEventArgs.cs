using System;

namespace TaskNavigation.Navigation
{
    /// <summary>
    /// A page event; GroupKey carries the group left and the group entered.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object page, object dataContext, string oldGroupKey, string newGroupKey)
        {
            Page = page;
            DataContext = dataContext;
            GroupKey = new ValueChangedEventArgs<string>(oldGroupKey, newGroupKey);
        }

        public object Page { get; }
        public object DataContext { get; }
        public ValueChangedEventArgs<string> GroupKey { get; }

        /// <summary>
        /// True when the event moves from one group to another.
        /// </summary>
        public bool IsGroupNavigation => GroupKey.OldValue != GroupKey.NewValue;
    }
}
