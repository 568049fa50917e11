/*
 * Holds one connector line: its ends are the layouts of the derived and required nodes. Its
 * activity is the item that the derived node returns for the required node and that the line view
 * follows.
 */
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio
{
    public class AbilityTreeNodeLineContentModel : DisposeOnDetachingBindableBase
    {
        public AbilityTreeNodeLineContentModel(Belsavio.DataModels.AbilityLearningNodeBase derived, Belsavio.DataModels.AbilityLearningNodeBase required)
        {
            From = derived.Layout;
            To = required.Layout;
            Activity = derived.GetActivity(required);
		}

        public Position From { get; private set; }
        public Position To { get; private set; }
        public INotifyItemChangedItem<NodeActivity> Activity { get; private set; }
    }
}
