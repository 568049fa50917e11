/*
 * Drives the alliance reinforcement detail page. It fills labels from localized terms, copies the
 * view model's slot and soldier fractions, received reinforcement list, list text and send-button
 * state into the UI, and wires the buttons to dialogs. SetData checks the source type, pushes each
 * bound value through the property setters, then subscribes to view-model and button streams,
 * adding each subscription to DataContextDisposables. SourcePropertyChanged re-runs only the
 * setter whose property the view model reports as changed. A caller learns what the user did by
 * awaiting the Await methods, which turn a return click, a forced page back or a send click into
 * tasks.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;


namespace Belsavio.Pages.AllianceOperation
{
	[DataContextType( typeof( IAllianceOperationDetailViewModel ) )]
	public partial class AllianceOperationDetailView
		: CommonView
		, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
	{
		#region Settings



		#endregion Settings





		#region Implementations



		/// <summary>
		/// Set from data.Title only in OnDataInitialized, and SourcePropertyChanged does not touch
		/// it, so the title changes only when a new data context is set.
		/// </summary>
		[SerializeField]
		Text _titleText = null;

		/// <summary>
		/// Index 0 is read as the received-rally button and index 1 as the detail button, so the
		/// list needs at least two entries in that order.
		/// </summary>
		[SerializeField]
		List<CommonButton> _headerButtons = null;

		[SerializeField]
		Text _subHeaderText = null;

		[SerializeField]
		Text _operationCountLabelText = null;

		[SerializeField]
		Text _operationCountText = null;

		[SerializeField]
		Text _soldierCountLabelText = null;

		[SerializeField]
		Text _soldierCountText = null;

		[SerializeField]
		Text _contentListText = null;

		[SerializeField]
		VirtualizingGridListView _contentListView = null;

		/// <summary>
		/// Index 0 is read as the send button and index 1 as the boost button, so the list needs at
		/// least two entries in that order.
		/// </summary>
		[SerializeField]
		List<CommonButton> _footerButtons = null;

		[SerializeField]
		CommonButton _returnButton = null;

		/// <summary>
		/// Replaced on each AwaitSendReinforcementClick call and completed by the send-button
		/// handler, so a click resolves only the task from the latest call.
		/// </summary>
		TaskCompletionSource<DestinationStatus> _sendReinforcementSource;

		/// <summary>
		/// Each OnNext ends a pending AwaitForcePageBack wait; it fires only from the ForcePageBack
		/// subscription.
		/// </summary>
		Subject<Null> _forcePageBackChanged = new Subject<Null>();

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( IAllianceOperationDetailViewModel );
			}
		}

		CommonButton ReceivedRallyAttackButton
		{
			get
			{
				return _headerButtons[0];
			}
		}

		CommonButton DetailButton
		{
			get
			{
				return _headerButtons[1];
			}
		}

		CommonButton SendButton
		{
			get
			{
				return _footerButtons[0];
			}
		}

		CommonButton BoostButton
		{
			get
			{
				return _footerButtons[1];
			}
		}

		/// <summary>
		/// Static captions are set once at start, independent of the data context.
		/// </summary>
		protected override void StartInternal()
		{
			ReceivedRallyAttackButton.Label = ScriptLocalization.TermDefinition_Common.RallyDefense;
			DetailButton.Label              = ScriptLocalization.TermDefinition_Common.SquadDetail;
			_subHeaderText.text             = ScriptLocalization.TermDefinition.ReinforcementMember;
			_operationCountLabelText.text   = ScriptLocalization.TermDefinition.NumberOfTroops;
			_soldierCountLabelText.text     = ScriptLocalization.TermDefinition.NumberOfSoldier;
			SendButton.Label                = ScriptLocalization.TermDefinition.Reinforce;
			_returnButton.Label             = ScriptLocalization.TermDefinition_Common.Back;
		}

		void OnDataInitialized(IAllianceOperationDetailViewModel data)
		{
			DataContextDisposables.Add(
				data.JobCanceled.Subscribe(
					job =>
					{
						this.GetConsumableDialogManager().ShowJobCancelAsync( job ).FireAndForget();
					}
				)
			);

			// Either way the page-back signal fires; with any reason other than None it fires only
			// after the user closes an Ok dialog showing reason.Format().
			DataContextDisposables.Add(
				data.ForcePageBack.Subscribe(
					reason =>
					{
						if( reason == AllianceOperationPageBackReason.None )
						{
							_forcePageBackChanged.OnNext( null );
						}
						else
						{
							this.GetDialogGroup().ShowConfirmationMessageAsync( reason.Format(), CommonDialogMode.Ok )
								.Then( _ => _forcePageBackChanged.OnNext( null ) ).FireAndForget();
						}
					}
				)
			);

			SendButton.Sound = SoundEffectNames.Ok;

			DataContextDisposables.Add(
				BoostButton.Click.Subscribe(
					_ =>
					{
						BoostDialogManager manager = this.GetDataBagValue<BoostDialogManager>();
						// The boost dialog is limited to the time and march categories.
						manager.ShowAsync( new [] { BoostCategoryType.Time, BoostCategoryType.March } ).FireAndForget();
					}
				)
			);

			DataContextDisposables.Add(
				SendButton.Click.Subscribe(
					_ =>
					{
						// When the target is too far, a warning with MaxMarchDistance inserted
						// into the localized format is shown and no result is delivered, so the
						// awaiting task stays pending.
						if( data.IsTooFarToMarch )
						{
							string message = string.Format( ScriptLocalization.TermDefinition.DistanceTooFarCannotReinforcementFormat, data.MaxMarchDistance );
							this.GetDialogGroup().ShowWarningMessageAsync( message ).FireAndForget();
						}
						else
						{
							DestinationStatus refDestinationStatus = data.GetSendReinforcementClickResult();
							// A status without FieldDetail is ignored and the task stays pending
							// for a later click.
							if( refDestinationStatus.FieldDetail == null )
							{
								return;
							}
							// TrySetResult lets a second click after the task has completed pass
							// without an exception.
							_sendReinforcementSource.TrySetResult( refDestinationStatus );
						}
					}
				)
			);

			_titleText.text = data.Title;

			DataContextDisposables.Add(
				DetailButton.Click.Subscribe(
					_ =>
					{
						ShowSoldierDetailDialogAsync( data ).FireAndForget();
					}
				)
			);
		}

		#endregion Implementations


		#region CommonView_Implementations



		[BindingProperty("OperationSlotCountFraction")]
		public Fraction<long> OperationSlotCountFraction
		{
			set
			{
				// A null fraction keeps the previously shown text.
				if( value != null )
				{
					_operationCountText.text = value.Format();
				}
			}
		}

		[BindingProperty("SoldierQuantityFraction")]
		public Fraction<long> SoldierQuantityFraction
		{
			set
			{
				if( value != null )
				{
					_soldierCountText.text = value.Format();
				}
			}
		}

		[BindingProperty("ReceivingReinforcements")]
		public IEnumerable<AllianceOperationDetailContentModelBase> ReceivingReinforcements 
		{
			set
			{
				// ToArray hands the list view a fixed array built from the sequence as it is at
				// this moment.
				_contentListView.DataContext = value.ToArray();
			}
		}

		[BindingProperty("ContentListText")]
		public string ContentListText
		{
			set
			{
				// Null or empty text hides the label and clears it; any other text is set before
				// the label is shown.
				if (string.IsNullOrEmpty(value))
				{
					_contentListText.gameObject.SetActive(false);
					_contentListText.text = string.Empty;
				}
				else
				{
					_contentListText.text = value;
					_contentListText.gameObject.SetActive(true);
				}
			}
		}

		[BindingProperty("SendReinforcementButtonState")]
		public SendReinforcementButtonState SendReinforcementButtonState
		{
			set
			{
				switch (value)
				{
					case SendReinforcementButtonState.Invisible:
						SendButton.gameObject.SetActive(false);
						break;
					case SendReinforcementButtonState.Enable:
						SendButton.gameObject.SetActive(true);
						SendButton.Interactable = true;
						break;
					case SendReinforcementButtonState.Disable:
						SendButton.gameObject.SetActive(true);
						SendButton.Interactable = false;
						break;
					// Any value not listed above hides the send button, as Invisible does.
					default:
						SendButton.gameObject.SetActive(false);
						break;
				}
			}
		}

		public Task AwaitReturn( CancellationToken ct )
		{
			// The cancel sound is assigned here, not at start, so it is set once something first
			// awaits the return click.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask( ct );
		}

		public Task AwaitForcePageBack( CancellationToken ct )
		{
			return _forcePageBackChanged.ToFirstTask( ct );
		}

		public Task<DestinationStatus> AwaitSendReinforcementClick(CancellationToken ct)
		{
			_sendReinforcementSource = new TaskCompletionSource<DestinationStatus>();
			// Cancelling ct cancels the current source; TrySetCanceled does nothing if a click has
			// already completed it.
			ct.Register(() => _sendReinforcementSource.TrySetCanceled());
			return _sendReinforcementSource.Task;
		}

		public Task AwaitReceivedRallyAttackButton(CancellationToken ct)
		{
			return ReceivedRallyAttackButton.Click.ToFirstTask( ct );
		}

		public IAllianceOperationDetailViewModel ViewModel
		{
			get
			{
				return (IAllianceOperationDetailViewModel) DataContext;
			}
		}

		protected override void SetData( object source )
		{
			// A null source leaves the view unchanged.
			if( source == null || this == null )
			{
				return;
			}

			IAllianceOperationDetailViewModel data = source as IAllianceOperationDetailViewModel;
			if( data == null )
			{
				// A source of another type throws, naming its actual type in the message.
				throw new InvalidCastException( source.GetType() + " can't cast " + "Belsavio.Pages.AllianceOperation.IAllianceOperationDetailViewModel" );
			}

			// The base class receives the untyped source first, then the typed overload applies
			// the values and subscriptions.
			base.SetData( source );
			SetData( data );
		}

		void SetData( IAllianceOperationDetailViewModel data )
		{
			OperationSlotCountFraction = data.OperationSlotCountFraction;
			SoldierQuantityFraction = data.SoldierQuantityFraction;
			ReceivingReinforcements = data.ReceivingReinforcements;
			ContentListText = data.ContentListText;
			SendReinforcementButtonState = data.SendReinforcementButtonState;
			// Subscriptions are set up only after every bound value has its initial state.
			OnDataInitialized( data );
		}

		protected override void OnPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
		{
			base.OnPropertyChanged( sender, e );

			IAllianceOperationDetailViewModel source = DataContext as IAllianceOperationDetailViewModel;
			if( source == null )
			{
				return;
			}
		}

		protected override void SourcePropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
		{
			base.SourcePropertyChanged( sender, e );

			IAllianceOperationDetailViewModel source = DataContext as IAllianceOperationDetailViewModel;
			if( source == null )
			{
				return;
			}

			// Each compared name matches a BindingProperty above; any other property name changes
			// nothing here.
			if( e.PropertyName == "OperationSlotCountFraction" ) OperationSlotCountFraction = source.OperationSlotCountFraction;
			if( e.PropertyName == "SoldierQuantityFraction" ) SoldierQuantityFraction = source.SoldierQuantityFraction;
			if( e.PropertyName == "ReceivingReinforcements" ) ReceivingReinforcements = source.ReceivingReinforcements;
			if( e.PropertyName == "ContentListText" ) ContentListText = source.ContentListText;
			if( e.PropertyName == "SendReinforcementButtonState" ) SendReinforcementButtonState = source.SendReinforcementButtonState;
		}



		#endregion CommonView_Implementations

		/// <summary>
		/// The troops of the reinforcements that have arrived.
		/// </summary>
		private Task ShowSoldierDetailDialogAsync(IAllianceOperationDetailViewModel data)
		{
			// The dialog receives only the soldiers gathered from the received reinforcements; its
			// other arguments are null.
			return this.GetDialogGroup().ShowDialogAsync(new Belsavio.Common.Operation.OperationDetailDialogModel(null, data.ReceivingReinforcements.GetMarshaledSoldiers().ToArray(), null));
		}
	}
}
