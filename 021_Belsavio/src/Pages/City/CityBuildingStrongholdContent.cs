/*
 * View for the stronghold building. It adds no bindings of its own and leaves all display work to
 * CityBuildingContentBase. SetData accepts only a CityBuildingStrongholdContentModel and throws
 * InvalidCastException for any other type. The private SetData and both change handlers add
 * nothing beyond the base handling.
 */
using Belsavio;
using WelneLio;
using Belsavio.Models;
using UniRx;
using UniRx.Triggers;
using WelneLio.Inventories;
using UnityEngine;
using System;
using WelneLio.UI.Controls;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingStrongholdContentModel))]
	public class CityBuildingStrongholdContent : CityBuildingContentBase, IDataContextType
	{
        public CityBuildingStrongholdContent()
            : base()
        {
        
        }

        #region Public Properties

        Type IDataContextType.DataContextType 
        {
            get
            {
                return typeof(CityBuildingStrongholdContentModel);
            }
        }

        public CityBuildingStrongholdContentModel ViewModel
        {
            get { return (CityBuildingStrongholdContentModel)DataContext; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A null source, or a destroyed component through Unity's null check, returns before the
        /// base runs. A wrong type throws before the base runs.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            var s = source as CityBuildingStrongholdContentModel;
            if (s == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBuildingStrongholdContentModel");
            }

            base.SetData(source);

            SetData(s);
        }

        /// <summary>
        /// The model has no stronghold-specific properties to push, so this method is empty.
        /// </summary>
        private void SetData(CityBuildingStrongholdContentModel data)
        {
        }
        #endregion Public Methods

        #region Events Handling

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingStrongholdContentModel;
            if (b == null)
            {
                return;
            }
        }

        /// <summary>
        /// Apart from the base call, changes only pass through the type check.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingStrongholdContentModel;
            if (b == null)
            {
                return;
            }
        }
        #endregion Events Handling
    }
}
