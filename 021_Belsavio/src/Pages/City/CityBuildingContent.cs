/*
 * Binds a city building view to a CityBuildingContentModel on top of CityBuildingContentBase.
 * SetData(object) passes a model of the right type to the base class and then to a typed SetData
 * whose body is empty. The two property-change overrides only forward to the base and check the
 * data context type.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.Pages.City;
using Belsavio.ResourceModel;
using Belsavio.UI;
using System;
using System.ComponentModel;
using TaskInteraction;

namespace Belsavio.Pages.City
{
    /// <summary> 
    /// This class is auto generated.
    /// </summary>
    [DataContextType(typeof(CityBuildingContentModel))]
    public class CityBuildingContent : CityBuildingContentBase, IDataContextType
    {
        public CityBuildingContent()
        {
        }

        Type IDataContextType.DataContextType => typeof(CityBuildingContentModel);

        /// <summary>
        /// @Data
        /// </summary>
        public CityBuildingContentModel ViewModel => (CityBuildingContentModel)DataContext;

        /// <summary>
        /// ..ctor
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            // A null source returns early without reaching the base, while any other type throws
            // InvalidCastException naming the source type.
            var newItem = source as CityBuildingContentModel;
            if (newItem == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBuildingContentModel");

            // base handle events
            base.SetData(source);

            // Runs after base.SetData, so the base has taken the new source before the typed
            // handler sees it.
            SetData(newItem);
        }

        /// <summary>
        /// - SetData
        /// </summary>
        void SetData(CityBuildingContentModel data)
        {

        }

        /// <summary>
        /// - sender.PropertyChanged
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // The cast result is not used further, so both outcomes simply end the method.
            var model = this.DataContext as CityBuildingContentModel;
            if (model == null)
                return;
        }

        /// <summary>
        /// - Source.PropertyChanged
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var model = this.DataContext as CityBuildingContentModel;
            if (model == null)
                return;
        }
    }
}
