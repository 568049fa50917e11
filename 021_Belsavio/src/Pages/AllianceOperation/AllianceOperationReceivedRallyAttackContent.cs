/*
 * Shows one received rally attack as a list entry: a rallying or marching header, the remaining
 * time and progress refreshed every second, the promoter and destination member panels, and two
 * footer buttons. At start it renders the current AllianceOperationRallyAttackContentModel and
 * again on every data context change. The enemy-squad button requests the attack details and opens
 * an operation detail dialog with them. The details button only emits this view on _Click for the
 * owner to handle.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Pages.AllianceOperation
{
	[DataContextType( typeof( AllianceOperationRallyAttackContentModel ) )]
	public class AllianceOperationReceivedRallyAttackContent
		: AllianceOperationRallyAttackContentBase
		, IComposite, IDataContextType, IDialogUser
	{
		#region Settings



		#endregion Settings


		#region Implementations


		#region define

		// ==================================================
		// define
		// ==================================================

		#endregion

		#region private-field

		// ==================================================
		// private-field
		// ==================================================

		[SerializeField]
		private List<CommonButton> _footerButtons = null;

		#endregion


		#region Unity_Callback

		// ==================================================
		// Unity_Callback
		// ==================================================

		#endregion


		#region Event_Handler

		// ==================================================
		// Event_Handler
		// ==================================================


		#endregion


		#region public_method

		// ==================================================
		// public_method
		// ==================================================

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( AllianceOperationRallyAttackContentModel );
			}
		}

		public AllianceOperationRallyAttackContentModel ViewModel
		{
			get
			{
				return (AllianceOperationRallyAttackContentModel) DataContext;
			}
		}

		#endregion


		#region private_method

		// ==================================================
		// private_method
		// ==================================================

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(
				dc =>
				{
					if( ViewModel == null )
					{
						return;
					}

					this.SetBindingThis( ViewModel );
					// A missing IsMarshaling value is shown as marching.
					this.SetIsMarshaling( ViewModel?.IsMarshaling ?? false );
					this.SetPromoter( ViewModel?.Promoter );
					this.SetDestination( ViewModel?.Destination );
				}
			);

			if( ViewModel != null )
			{
				this.SetBindingThis( ViewModel );
				this.SetIsMarshaling( ViewModel?.IsMarshaling ?? false );
				this.SetPromoter( ViewModel?.Promoter );
				this.SetDestination( ViewModel?.Destination );
			}
		}

		/// <summary>
		/// Index 0 is read as the enemy-squad button and index 1 as the details button, so the list
		/// needs at least two entries.
		/// </summary>
		private CommonButton AttackDetailButton
		{
			get
			{
				return _footerButtons[0];
			}
		}

		private CommonButton DefenseDetailButton
		{
			get
			{
				return _footerButtons[1];
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			// Button captions are fixed localized terms and do not depend on the model.
			AttackDetailButton.Label = ScriptLocalization.TermDefinition_AllianceOperationReceivedRallyAttackContent.EnemySquad;
			DefenseDetailButton.Label = ScriptLocalization.TermDefinition_Common.Details;
		}

		private void SetBindingThis(AllianceOperationRallyAttackContentModel value)
		{
			// Both click subscriptions and the interval update go to DataContextDisposables and
			// capture this model.
			DataContextDisposables.Add(
				AttackDetailButton.Click.Subscribe(
					_ =>
					{
						ShowOperationDetailAsync(value).FireAndForget();
							
					}
				)
			);

			DataContextDisposables.Add(
				DefenseDetailButton.Click.Subscribe(
					_ =>
					{
						// The details button emits this view on _Click instead of opening a dialog
						// itself.
						_Click.OnNext( this );
					}
				)
			);

			AddIntervalUpdateForDataContext(
				() =>
				{
					// Runs every second and reads the captured model each time, so the text shows
					// RemainingTime formatted and the slider shows Progress as they change.
					TimeSpan time = value.RemainingTime;
					this._progressSliderText.text = time.Format();
					this._progressSlider.value = value.Progress;
				},
				TimeSpan.FromSeconds(1),
				true
			);
		}

		private void SetPromoter(FieldDetail value)
		{
			// Each call wraps the field detail in a new AllianceMemberContentModel, which triggers
			// that panel's DataContextChanged rendering.
			_attackUserContent.DataContext = new AllianceMemberContentModel( value );
		}

		private void SetDestination(FieldDetail value)
		{
			_defenseUserContent.DataContext = new AllianceMemberContentModel( value);
		}

		/// <summary>
		/// The dialog opens only after the details request succeeds and shows the attendee's hero,
		/// soldiers, watchtower result and user outline.
		/// </summary>
		private System.Threading.Tasks.Task ShowOperationDetailAsync(AllianceOperationRallyAttackContentModel value)
		{
			// The attendee's hero and troops, as far as the watchtower reveals them.
			return value.GetReceivedRallyAttackDetailAsync().OnSuccessWithTask( r => this.GetDialogGroup().ShowDialogAsync(
				new Belsavio.Common.Operation.OperationDetailDialogModel( r.Attendee.ValiantInfo, r.Attendee.Soldiers, r.Watchtower, r.Attendee.UserOutline ) ) );
		}

		private void SetIsMarshaling( bool value )
		{
			SetIsMarshalingInternal( value );
		}

		#endregion

		#endregion Implementations
	}
}
