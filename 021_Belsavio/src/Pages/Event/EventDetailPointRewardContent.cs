/*
 * Displays an event's reward list. The header and description text are chosen by record type
 * (points or time attack), and the description line can be hidden. Replacing the data context
 * reapplies the record-type texts, the contents and the description visibility. Property changes
 * refresh only the contents or the visibility, so RecordType is read only when a context is bound.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine.UI;
using UnityEngine;
using UniRx;
using Belsavio.DataModels;
using Loc = I2.Loc.ScriptLocalization;

namespace Belsavio.Pages.Event
{
	[DataContextType(typeof(EventDetailPointRewardContentModel))]
	public class EventDetailPointRewardContent : 
		CommonView 
		, IDataContextType
	{
		#region Fields
		
		[SerializeField] 	Text _headerText;
		[SerializeField] 	Text _descriptionText;
		[SerializeField] 	ListView _contentListView;
				
		#endregion Fields

		#region IDataContextType Members

		Type IDataContextType.DataContextType { get { return typeof(EventDetailPointRewardContentModel); } }

		#endregion IDataContextType Members


		public EventDetailPointRewardContentModel ViewModel { get {return (EventDetailPointRewardContentModel)this.DataContext;} }

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
								if (ViewModel == null){return;}
						// The record-type texts are applied only here and in the initial block. A
						// later RecordType change on the same model is not handled by the switch
						// below.
						SetBindingThis(ViewModel);
						
								SetContents(ViewModel == null ? default(EventDetailPointRewardChildContentModel[]) : ViewModel.Contents);

								SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);

				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
							// Any name other than these two is ignored.
							switch (value.EventArgs.PropertyName)
							{
					case "Contents":
						SetContents(ViewModel == null ? default(EventDetailPointRewardChildContentModel[]) : ViewModel.Contents);
						break;
					case "IsDescriptionEnabled":
						SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);
						break;
							}
				});


			if (ViewModel != null)
			{
						SetBindingThis(ViewModel);


						SetContents(ViewModel == null ? default(EventDetailPointRewardChildContentModel[]) : ViewModel.Contents);


						SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);

			}
		}
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		
		private void SetBindingThis(EventDetailPointRewardContentModel value)
		{
			SetRecordType(value);
		}
		
		private void SetRecordType(EventDetailPointRewardContentModel value)
		{
			// A record type not listed here leaves the header and description as they were
			// previously set.
			switch (value.RecordType)
			{
				case RankingEventRankRecordType.Point:
					_headerText.text = Loc.TermDefinition_EventDetailPointRewardContent.PointReward;
					_descriptionText.text = Loc.TermDefinition_EventDetailPointRewardContent.ReceiveRewardByGainingCertainPoint;
					break;
				case RankingEventRankRecordType.TimeAttack:
					_headerText.text = Loc.TermDefinition_EventDetailPointRewardContent.TimeAttackReward;
					_descriptionText.text = Loc.TermDefinition_EventDetailPointRewardContent.TimeAttackRewardDescription;
					break;
			}
		}

		private void SetContents(EventDetailPointRewardChildContentModel[] value)
		{
			_contentListView.DataContext = value;
		}
				
		private void SetIsDescriptionEnabled(bool value)
		{
			// Hides or shows the description's GameObject. The visibility is independent of which
			// text SetRecordType wrote.
			_descriptionText.gameObject.SetActive(value);
		}
	}

}
