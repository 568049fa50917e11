/*
 * Shows an NPC empire's timers on a field cell. When the view starts, and on every non-null
 * DataContext change, it registers a once-per-second update for the empire detail. While the
 * barrier time remains, the update fills the progress bar and time text. Afterwards it hides the
 * progress group but keeps updating the time text.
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
	[DataContextType( typeof ( FieldCellNpcEmpireInfoContentModel ) )]
	public class FieldCellNpcEmpireInfoContent : CommonView, IDataContextType
	{
		[SerializeField] private GameObject _progressGroup;
		[SerializeField] private Slider _progressSlider;
		[SerializeField] private Text _timeText;

		public FieldCellNpcEmpireInfoContent()
		{
		}

		Type IDataContextType.DataContextType => typeof ( FieldCellNpcEmpireInfoContentModel );

		public FieldCellNpcEmpireInfoContentModel ViewModel => ( FieldCellNpcEmpireInfoContentModel )this.DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe( ( dc ) => {
				if( this.ViewModel == null ) return;
				SetDetail( this.ViewModel == null ? null : this.ViewModel.Detail );
			} );

			if( this.ViewModel != null ) {
				SetDetail( this.ViewModel == null ? null : this.ViewModel.Detail );
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		/// <summary>
		/// The detail is captured once, so each tick re-reads its live remaining times rather than
		/// a snapshot.
		/// </summary>
		private void SetDetail( FieldDetailNpcEmpire value )
		{
			this.AddIntervalUpdateForDataContext( () => {
				if( this != null ) {
					// Once BarrierRemainderTime reaches zero, the group is hidden and the slider
					// is reset to full, so any later reuse starts from a full bar.
					if( value.BarrierRemainderTime > TimeSpan.Zero ) {
						_progressGroup.SetActive( true );
						_progressSlider.value = value.RemainderRate;
						_timeText.text = value.RemainderTime.Format();
					} else {
						_progressGroup.SetActive( false );
						_progressSlider.value = 1.0f;
						_timeText.text = value.RemainderTime.Format();
					}
				}
			}, TimeSpan.FromSeconds( 1 ), true );
		}
	}
}
