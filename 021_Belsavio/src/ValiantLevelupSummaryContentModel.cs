/*
 * Represents one row of the level-up summary: a skill tree's name and image id, with its available
 * and gained skill points. Name, the two point values and Index notify binders when they are set.
 * ImageId is fixed at construction and raises no event. The constructor leaves Index at 0.
 */
using WelneLio.ComponentModel;

namespace Belsavio
{
    public class ValiantLevelupSummaryContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
    {
        struct NotifyRecord
        {
            public string Name;
            public int AvailableValue;
            public int GainedValue;
            public int Index;
        }

        /// <summary>
        /// Backing storage for the notifying properties; SetProperty writes these fields by
        /// reference and raises the matching change event.
        /// </summary>
        NotifyRecord _value;

        /// <summary>
        /// In rows built by the confirm model, gainedValue is the difference between two level
        /// entries and may be 0 or negative.
        /// </summary>
        public ValiantLevelupSummaryContentModel(int imageId, string name, int availableValue, int gainedValue)
        {
            ImageId = imageId;
            Name = name;
            AvailableValue = availableValue;
            GainedValue = gainedValue;
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new System.ComponentModel.PropertyChangedEventArgs("Name");
        public string Name
        {
            get { return _value.Name; }
            set { SetProperty(ref _value.Name, value, NameProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs AvailableValueProperty = new System.ComponentModel.PropertyChangedEventArgs("AvailableValue");
        public int AvailableValue
        {
            get { return _value.AvailableValue; }
            set { SetProperty(ref _value.AvailableValue, value, AvailableValueProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs GainedValueProperty = new System.ComponentModel.PropertyChangedEventArgs("GainedValue");
        public int GainedValue
        {
            get { return _value.GainedValue; }
            set { SetProperty(ref _value.GainedValue, value, GainedValueProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs IndexProperty = new System.ComponentModel.PropertyChangedEventArgs("Index");
        public int Index
        {
            get { return _value.Index; }
            set { SetProperty(ref _value.Index, value, IndexProperty); }
        }
        
        /// <summary>
        /// Set only in the constructor and, unlike the properties above, raises no change event.
        /// </summary>
        public int ImageId { get; private set; }
    }
}
