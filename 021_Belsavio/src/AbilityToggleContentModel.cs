/*
 * Bindable model for one ability toggle, built from an AbilityDisplayMaster. It copies the
 * display's parameter code and name, derives the icon variation from the code, and starts enabled.
 * Only IsSelected and IsEnabled raise change notifications; Index, Name, Code and the colour are
 * plain properties.
 */
using Belsavio.DataModels;
using System;
using System.ComponentModel;
using GeneratedCommon.Data;
using UniRx;

namespace Belsavio
{
    public class AbilityToggleContentModel : BindableBase, IIndexedContentModel
    {
        /// <summary>
        /// Chains to the private constructor with values taken from the display, then keeps the
        /// display record itself.
        /// </summary>
        public AbilityToggleContentModel(AbilityDisplayMaster display, bool isSelected = false)
            : this(
                display.Code.ParameterCode
                , display.Name
                , isSelected: isSelected
                , iconVariation: ParameterIcon.GetIconVariation(display.Code)
            )
        {
            AbilityDisplay = display;
        }

        private AbilityToggleContentModel(
            ParameterCode code
            , string name
            , bool isSelected = false
            , ParameterIcon.IconVariation iconVariation = ParameterIcon.IconVariation.Normal
        )
        {
            Name = name;
            Code = code;
            IsSelected = isSelected;
            IsEnabled = true;
            IconVariation = iconVariation;
        }

        /// <summary>
        /// Cached event args are reused for every notification of these two properties, so no new
        /// args are allocated on each change.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsSelectedProperty = new PropertyChangedEventArgs(nameof(IsSelected));
        private static readonly PropertyChangedEventArgs IsEnabledProperty = new PropertyChangedEventArgs(nameof(IsEnabled));

        /// <summary>
        /// Holds both notifying flags in one struct. SetProperty writes to its fields through ref,
        /// so the flags change in place.
        /// </summary>
        private NotifyRecord _value;

        public bool IsSelected
        {
            get => _value.IsSelected;
            set => SetProperty(ref _value.IsSelected, value, IsSelectedProperty);
        }



#region IIndexedContentModel

        public bool IsEnabled
        {
            get => _value.IsEnabled;
            set => SetProperty(ref _value.IsEnabled, value, IsEnabledProperty);
        }

        /// <summary>
        /// Setting Index raises no notification, so a view already bound does not repaint its
        /// stripe through the property-changed path.
        /// </summary>
        public int Index { get; set; }

        public string Name { get; private set; }

        public ParameterCode Code { get; private set; }

        #endregion

        public AbilityDisplayMaster AbilityDisplay { get; private set; }

        public ParameterIcon.IconVariation IconVariation { get; private set; }

        /// <summary>
        /// Default stripe colour for even rows. The view converts it with ToUnityColor before use.
        /// </summary>
        private Color _evenIndexColor = new Color(127, 226, 192, 148);

        public Color EvenIndexColor
        {
            get => _evenIndexColor;
            set => _evenIndexColor = value;
        }

        private struct NotifyRecord
        {
            public bool IsSelected;
            public bool IsEnabled;
        }
    }

}
