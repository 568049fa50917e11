/*
 * Holds one ranking row: the rank record, its user, whether the row stands for an alliance, and a
 * display name. The name comes from the alliance summary or from the user, depending on that flag.
 * Only Name raises change notifications. The other properties are set once in the constructor.
 */
namespace Belsavio.Pages.Event
{
    public class EventRankingContentModel : GeneratedCommon.Data.BindableBase
    {
        struct NotifyRecord
        {
            public string Name;
        }

        public EventRankingContentModel(DataModels.RankingEventRank eventRank, bool isAlliance)
        {
            this.EventRank = eventRank;
            this.User = eventRank.User;
            this.IsAlliance = isAlliance;

            // Name is computed once here. The views refresh the name only through the notification
            // raised by this setter.
            this.Name = this.IsAlliance ? this.User.AllianceSummary.GetDisplayName() : this.User.GetDisplayName();
        }

        NotifyRecord _value;

        /// <summary>
        /// A single shared args instance avoids an allocation on each Name change. "Name" must
        /// match the property name the views compare against with nameof.
        /// </summary>
        static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new System.ComponentModel.PropertyChangedEventArgs("Name");
        public string Name
        {
            get { return this._value.Name; }
            set { base.SetProperty(ref this._value.Name, value, NameProperty); }
        }

        public DataModels.RankingEventRank EventRank { get; private set; }

        public DataModels.UserOutline User { get; private set; }

        public bool IsAlliance { get; private set; }
    }
}
