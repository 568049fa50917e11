/*
 * Displays how points are gained in a ranking event: a fixed localized header and description
 * above a list of conditions taken from the view model's detail. The list is refreshed when the
 * data context is replaced or its "Detail" property changes. It is also applied once at start if a
 * context is already set.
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
	[DataContextType(typeof(EventDetailDescriptionContentModel))]
	public class EventDetailDescriptionContent : 
		CommonView
		, IDataContextType
	{
		#region Fields
		
		[SerializeField] 	Text _headerText;
		[SerializeField] 	Text _descriptionText;
		[SerializeField] 	ListView _contentListView;
				
		#endregion Fields

		#region IDataContextType Members

		Type IDataContextType.DataContextType { get { return typeof(EventDetailDescriptionContentModel); } }

		#endregion IDataContextType Members


		public EventDetailDescriptionContentModel ViewModel { get {return (EventDetailDescriptionContentModel)this.DataContext;} }

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
								// A null replacement context returns early, so the previous
								// condition list stays visible.
								if (ViewModel == null){return;}
						
								SetDetail(ViewModel == null ? default(IRankingEventDetail) : ViewModel.Detail);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
							switch (value.EventArgs.PropertyName)
							{
					case "Detail":
						SetDetail(ViewModel == null ? default(IRankingEventDetail) : ViewModel.Detail);
						break;
							}
				});


			if (ViewModel != null)
			{

			
						SetDetail(ViewModel == null ? default(IRankingEventDetail) : ViewModel.Detail);

			}
		}
		protected override void StartInternal()
		{
			base.StartInternal();
			// The localized texts are independent of the model, so they are set before any binding
			// happens.
			_headerText.text = Loc.TermDefinition_EventDetailDescriptionContent.HowToGainPoint;
			_descriptionText.text = Loc.TermDefinition_EventDetailDescriptionContent.GainPointByCompletingFollowingMission;
			OnStart();
		}
		
		private void SetDetail(IRankingEventDetail value)
		{
			// The list view builds its rows from the detail's Conditions.
			_contentListView.DataContext = value.Conditions;
		}
	}

}
