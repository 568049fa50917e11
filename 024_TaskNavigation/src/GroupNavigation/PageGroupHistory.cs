using System.Collections.Generic;

namespace TaskNavigation.GroupNavigation
{
    /// <summary>
    /// A group left behind, with its state stack and view model for going back.
    /// </summary>
    public class PageGroupHistory : IPageGroupHistory
    {
        public PageGroupHistory(string key, IEnumerable<int> stateStack, object viewModel)
        {
            Key = key;
            StateStack = stateStack;
            ViewModel = viewModel;
        }

        public string Key { get; }
        public IEnumerable<int> StateStack { get; }
        public object ViewModel { get; }
    }

    /// <summary>
    /// How a group's flow ends: the group to go to next (null goes back) and its view model.
    /// </summary>
    public class GroupTransition
    {
        public GroupTransition(string key, object viewModel = null)
        {
            Key = key;
            ViewModel = viewModel;
        }

        public string Key { get; }
        public object ViewModel { get; }
    }
}
