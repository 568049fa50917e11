/*
 * View model for one body-part filter toggle. The part, label and enabled flag are fixed at
 * construction, and only the selection state changes and raises notifications.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using System.ComponentModel;

namespace Belsavio
{
    /// <summary>
    /// <see cref="EquipmentBodyPartToggleContent" />
    /// </summary>
    public class EquipmentBodyPartToggleContentModel : BindableBase
    {
        public EquipmentBodyPartToggleContentModel(BodyPart bodyPart, bool isSelected = false, bool isEnabled = true)
        {
            // BodyPart.Any means no filter and shows the localized "any equipment" label instead
            // of a part name.
            DisplayName = bodyPart == BodyPart.Any
                ? I2.Loc.ScriptLocalization.TermDefinition_EquipmentBodyPartToggleContent.AnyEquipments
                : bodyPart.Format();
            this.BodyPart = bodyPart;
            // Goes through the property setter, so it uses the same notification path as later
            // changes.
            this.IsSelected = isSelected;
            this.IsEnabled = isEnabled;
        }

        public BodyPart BodyPart { get; private set; }
        public string DisplayName { get; private set; }
        public bool IsEnabled { get; private set; }

        /// <summary>
        /// Created once and reused for every IsSelected notification instead of allocating new
        /// event args each time.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsSelectedProperty = new PropertyChangedEventArgs(nameof(IsSelected));
        public bool IsSelected
        {
            get => this._value.IsSelected;
            // SetProperty receives the struct field by reference, stores the value there and
            // raises PropertyChanged through the base class.
            set => this.SetProperty(ref this._value.IsSelected, value, IsSelectedProperty);
        }

        /// <summary>
        /// Holds the backing field for IsSelected, which the setter updates in place by reference.
        /// </summary>
        private NotifyRecord _value;
        private struct NotifyRecord
        {
            public bool IsSelected;
        }
    }
}
