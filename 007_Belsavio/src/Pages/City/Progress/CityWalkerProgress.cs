/*
 * Immutable step sent through a walker's channel: the segment between two node positions, whether
 * it is the walk's first step or its exit, and the walker that moved.
 */
#nullable enable
using GraphTool.Layout;

namespace Belsavio.Pages.City.Progress
{
    public class CityWalkerProgress
    {
        public bool IsAppear { get; }
        public bool IsDisappear { get; }
        public NodePosition From { get; }
        public NodePosition To { get; }
        public CityWalkerContentModel Model { get; }

        internal CityWalkerProgress(bool isAppear, bool isDisappear, NodePosition from, NodePosition to, CityWalkerContentModel model)
        {
            IsAppear = isAppear;
            IsDisappear = isDisappear;
            From = from;
            To = to;
            Model = model;
        }
    }
}
