/*
 * Describes group history as a string key paired with integer states.
 */
using System.Collections.Generic;

namespace TaskNavigation.GroupNavigation
{
    public interface IPageGroupHistory
    {
        string Key { get; }
        IEnumerable<int> StateStack { get; }
    }
}
