/*
 * Shows an own job's progress on a field cell. When the view starts, and on every non-null
 * DataContext change, it registers a once-per-second update that copies the job's Progress into
 * the slider and its formatted remaining time into the text.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType( typeof ( FieldCellJobInfoContentModel ) )]
	public class FieldCellJobInfoContent : CommonView, IDataContextType
	{
		[SerializeField] private Slider _jobProgressSlider;
		[SerializeField] private Text _jobTimeText;

		public FieldCellJobInfoContent()
		{
		}

		Type IDataContextType.DataContextType => typeof ( FieldCellJobInfoContentModel );

		public FieldCellJobInfoContentModel ViewModel => ( FieldCellJobInfoContentModel )this.DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe( ( dc ) => {
				if( this.ViewModel == null ) return;
				// The null test inside the conditional cannot be reached, because the line above
				// has already returned on null.
				SetJob( this.ViewModel == null ? null : this.ViewModel.Job );
			} );

			if( this.ViewModel != null ) {
				SetJob( this.ViewModel == null ? null : this.ViewModel.Job );
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		/// <summary>
		/// The value is captured once, so every tick reads the Job from the model that was current
		/// when this was registered.
		/// </summary>
		private void SetJob( Job value )
		{
			this.AddIntervalUpdateForDataContext( () => {
				// Checks the view itself before touching its serialized fields on each tick.
				if( this != null ) {
					_jobProgressSlider.value = value.Progress;
					_jobTimeText.text = value.RemainderTime.Format();
				}
			}, TimeSpan.FromSeconds( 1 ), true );
		}
	}
}
