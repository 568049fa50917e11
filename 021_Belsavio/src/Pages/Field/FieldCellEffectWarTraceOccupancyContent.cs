/*
 * A view registered for the war-trace occupancy model through its DataContextType attribute and
 * interface. Its DataContext handler returns without acting on the model, so the view carries no
 * data-driven logic of its own.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Field
{
	[DataContextType( typeof ( FieldCellEffectWarTraceOccupancyContentModel ) )]
	internal class FieldCellEffectWarTraceOccupancyContent : CommonView, IDataContextType
	{
		public FieldCellEffectWarTraceOccupancyContent()
		{
		}

		/// <summary>
		/// Returns the same model type as the attribute, so both ways of querying the view agree.
		/// </summary>
		Type IDataContextType.DataContextType => typeof ( FieldCellEffectWarTraceOccupancyContentModel );

		public FieldCellEffectWarTraceOccupancyContentModel ViewModel => ( FieldCellEffectWarTraceOccupancyContentModel )this.DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe( ( dc ) => {
				if( this.ViewModel == null ) return;
			} );

			if( this.ViewModel != null ) {
			}
		}
	}
}
