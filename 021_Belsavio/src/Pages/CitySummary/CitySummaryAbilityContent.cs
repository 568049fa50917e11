/*
 * Fills one ability row from an AbilityContentModel: an icon, a name, a value text and a
 * background. The public SetData checks the type and then pushes every field through the private
 * SetData. That private overload also starts the icon load. Later, SourcePropertyChanged refreshes
 * single fields by the property name that was raised, and it does not touch the icon.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    [DataContextType(typeof(AbilityContentModel))]
    public class CitySummaryAbilityContent : CommonView,
        IComposite,
        IDataContextType,
        IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage = null;

        [SerializeField]
        private Text _nameText = null;

        [SerializeField]
        private Text _valueText = null;

        [SerializeField]
        private Image _backgroundImage = null;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityContentModel); }
        }

        private void OnDataInitialized(AbilityContentModel data)
        {
            // The icon is requested asynchronously through the asset manager. This runs only on a
            // full SetData, so a change to Code or IconVariation alone does not reload it.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), data.Code, data.IconVariation);
        }

        [BindingProperty("Index")]
        public int Index
        {
            set
            {
                var color = _backgroundImage.color;
                // Even indexes get alpha 0.5 and odd ones 0, which shades every other row. For
                // example, 0 and 2 are shaded and 1 and 3 are clear. A negative odd index gives -1
                // % 2 == -1, so it is also clear.
                color.a = (value % 2 == 0) ? 0.5f : 0f;
                _backgroundImage.color = color;
            }
        }

        [BindingProperty("Name")]
        public string Name
        {
            set { _nameText.text = value; }
        }

        [BindingProperty("Value")]
        public string Value
        {
            set { _valueText.text = value; }
        }

        [BindingProperty("IsNegative")]
        public bool IsNegative
        {
            set
            {
                // Negative values are shown in red and all others in black.
                _valueText.color = value ? ColorConstants.Red : ColorConstants.Black;
            }
        }

        public AbilityContentModel ViewModel
        {
            get { return (AbilityContentModel)this.DataContext; }
        }

        protected override void SetData(object source)
        {
            // The `this == null` test uses Unity's overloaded equality, which is true for a
            // destroyed component. A null source leaves the row as it was.
            if (source == null || this == null)
                return;

            var dataContext = source as AbilityContentModel;

            if (dataContext == null)
                throw new System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Pages.CitySummary.CitySummaryAbilityContentModel");

            // The base class receives the raw source first, and only then are the typed values
            // written to the controls.
            base.SetData(source);
            this.SetData
            (
                dataContext
            );
        }

        private void SetData
        (
            AbilityContentModel data
        )
        {
            this.Index = data.Index;
            this.Name = data.Name;
            this.Value = data.FormattedValue;
            this.IsNegative = data.IsNegative;

            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var src = this.DataContext as AbilityContentModel;

            if (src == null)
                return;

        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var src = this.DataContext as AbilityContentModel;
            if (src == null)
                return;

            if (e.PropertyName == "Index")
                this.Index = src.Index;

            if (e.PropertyName == "Name")
                this.Name = src.Name;

            // A change to Value is shown through FormattedValue, not a raw number.
            if (e.PropertyName == "Value")
                this.Value = src.FormattedValue;

            if (e.PropertyName == "IsNegative")
                this.IsNegative = src.IsNegative;
        }
    }
}
