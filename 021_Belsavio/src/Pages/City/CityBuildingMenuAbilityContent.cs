/*
 * Row view that shows one building parameter as an icon, a label and a value, bound to a
 * CityBuildingPrimaryParameterContentModel. When the data is assigned, the value is written, and
 * the icon and label are chosen once from the parameter code. After that, only a DisplayValue
 * change notification updates the row.
 */
using System;
using System.ComponentModel;
using I2.Loc;
using WelneLio;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Pages.City
{
    [DataContextType(typeof(CityBuildingPrimaryParameterContentModel))]
    public class CityBuildingMenuAbilityContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private Text _labelText;

        [SerializeField]
        private Text _valueText;

        Type IDataContextType.DataContextType
        {
            get { return typeof(CityBuildingPrimaryParameterContentModel); }
        }
        
        /// <summary>
        /// Sets the parts that depend only on the parameter code. The icon loads asynchronously
        /// through the asset manager.
        /// </summary>
        private void OnDataInitialized(CityBuildingPrimaryParameterContentModel data)
        {
            _iconImage.SetAbilityCodeIconAsync(this.GetAssetManager(), data.Code);
            _labelText.text = GetLabelText(data);
        }

        /// <summary>
        /// Maps a parameter code to its label. The four soldier and weapon capacities are checked
        /// first, and the healing and repairing ones switch to event wording. Any other resource
        /// parameter is shown as its resource's hourly increment, and anything else gets an empty
        /// label.
        /// </summary>
        private static string GetLabelText(CityBuildingPrimaryParameterContentModel data)
        {
            var parameterCode = data.Code.ParameterCode;
            // The war event's light-mode target selects the event-specific wording for the
            // healing and repairing capacities.
            var isWoundedSoldierAggregationTargetEvent =
                data.Code.Option.WoundedSoldiersAggregationTarget ==
                WoundedSoldiersAggregationTarget.LightMode;

            if (parameterCode == ParameterCode.SoldierCapacity)
                return ScriptLocalization.TermDefinition_Common.TotalSoldierCount;
            else if (parameterCode == ParameterCode.SoldierHealingCapacity)
                return isWoundedSoldierAggregationTargetEvent ? ScriptLocalization.TermDefinition_CityBuildingMenuAbilityContent.InjuredTroopCountByEvent : ScriptLocalization.TermDefinition_Common.InjuredTroopCount;
            else if (parameterCode == ParameterCode.DefenseSoldierCapacity)
                return ScriptLocalization.TermDefinition_Common.TotalWeaponCount;
            else if (parameterCode == ParameterCode.DefenseSoldierRepairingCapacity)
                return isWoundedSoldierAggregationTargetEvent ? ScriptLocalization.TermDefinition_CityBuildingMenuAbilityContent.DamagedWeaponCountByEvent : ScriptLocalization.TermDefinition_Common.DamagedWeaponCount;

            // Reached only by codes that matched none of the four capacities above, so those four
            // never take the resource wording.
            if (parameterCode.IsResource)
                return parameterCode.ResourceType.FormatHourlyIncrement();

            return string.Empty;
        }

        [BindingProperty("DisplayValue")]
        public string DisplayValue
        {
            set
            {
                _valueText.text = value;
            }

        }

        public CityBuildingPrimaryParameterContentModel ViewModel
        {
            get { return (CityBuildingPrimaryParameterContentModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Ignores a null source or a destroyed component, and throws InvalidCastException for
            // any other model type before the base class receives the source.
            if (source == null || this == null) return;

            var model = source as CityBuildingPrimaryParameterContentModel;
            if (model == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.City.CityBuildingPrimaryParameterContentModel");
            }

            base.SetData(source);
            SetData(model);
        }

        private void SetData(CityBuildingPrimaryParameterContentModel data)
        {
            // The value is written before the icon and label are set from the code.
            DisplayValue = data.DisplayValue;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var model = DataContext as CityBuildingPrimaryParameterContentModel;
            if (model == null) return;

            // Only DisplayValue is re-read on a change; the icon and label keep what was set when
            // the data was assigned.
            if (e.PropertyName == "DisplayValue")
            {
                DisplayValue = model.DisplayValue;
            }
        }
    }
}
