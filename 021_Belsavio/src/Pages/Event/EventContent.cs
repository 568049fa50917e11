/*
 * Displays one ranking-event entry: banner and icon images, period, status, a live remaining-time
 * line, rank, and either a point progress bar or a time-attack victory count. At start it
 * subscribes to data-context replacement, which rebinds everything, and to property-change
 * notifications, which refresh only the named property. It then applies the current view model
 * once if there is one. The rank button fetches ranking data through the model and opens it as a
 * modal dialog, and the content button re-emits its click with this view. _eventStatus records the
 * last status shown so the per-second timer can replace the status text when the outline's status
 * moves on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Ranking;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.EventSystems;
using Loc = I2.Loc.ScriptLocalization;


namespace Belsavio.Pages.Event
{
	[DataContextType(typeof(EventContentModel))]
	public partial class EventContent : 
		CommonView
		,IComposite
		, IDataContextType
	,Belsavio.ResourceModel.IAssetConsumer, Belsavio.Dialog.IDialogUser

	{
		#region Fields
		
		[SerializeField] 	CommonButton _contentButton;
		[SerializeField] 	RawImage _bannerRawImage;
		[SerializeField] 	RawImage _iconRawImage;
		[SerializeField] 	Text _statusText;
		[SerializeField] 	Text _periodText;
		[SerializeField] 	Text _reminderText;
		[SerializeField] 	Text _rankLabelText;
		[SerializeField] 	Text _rankValueText;
		[SerializeField] 	GameObject _pointGroup;
		[SerializeField] 	Slider _pointSlider;
		[SerializeField] 	Text _pointText;
		[SerializeField] 	ListView _pointMarkerListView;

		[SerializeField] 	CommonButton _rankButton;
		[SerializeField] 	GameObject _timeAttackGroup;
		[SerializeField] 	Text _timeAttackCountLabelText;
		[SerializeField] 	Text _timeAttackCountValueText;
				
		/// <summary>
		/// Last status written by SetStatus. UpdateRemainderTime compares against it so the status
		/// text is only rewritten when the outline reports a different status.
		/// </summary>
		private EventStatus _eventStatus;
		#endregion Fields

		#region IDataContextType Members

		Type IDataContextType.DataContextType { get { return typeof(EventContentModel); } }

		#endregion IDataContextType Members


		public EventContentModel ViewModel { get {return (EventContentModel)this.DataContext;} }

		/// <summary>
		/// Runs once, from StartInternal. A replaced context that is null returns early, so the
		/// view keeps its previous content. The final block applies a context that was already set
		/// when this runs.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
								if (ViewModel == null){return;}
			                	// Binding runs before the setters, so the record-type layout
			                	// (point bar or time-attack count) is chosen first.
			                	// SetProgressValue then writes the same slider value that SetType
			                	// already set.
			                	SetBindingThis(ViewModel);

			                		SetEventOutline(ViewModel == null ? default(RankingEventOutline) : ViewModel.EventOutline);

			                	SetPeriod(ViewModel == null ? default(Period) : ViewModel.Period);

			                	SetStatus(ViewModel == null ? default(EventStatus) : ViewModel.Status);

			                	SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);

			                	SetRank(ViewModel == null ? default(int?) : ViewModel.Rank);

			                	SetProgressValue(ViewModel == null ? default(float) : ViewModel.ProgressValue);

			                	SetRecord(ViewModel == null ? default(string) : ViewModel.Record);

			                	SetEventPointMarkerContentModels(ViewModel == null ? default(EventPointMarkerViewModel[]) : ViewModel.EventPointMarkerContentModels);

				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
							// Only the named property is refreshed. "EventId" is matched but
							// changes nothing on screen, and any other name is ignored.
							switch (value.EventArgs.PropertyName)
							{
					case "EventOutline":
						SetEventOutline(ViewModel == null ? default(RankingEventOutline) : ViewModel.EventOutline);
						break;
					case "Period":
						SetPeriod(ViewModel == null ? default(Period) : ViewModel.Period);
						break;
					case "Status":
						SetStatus(ViewModel == null ? default(EventStatus) : ViewModel.Status);
						break;
					case "ImageId":
						SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);
						break;
					case "Rank":
						SetRank(ViewModel == null ? default(int?) : ViewModel.Rank);
						break;
					case "ProgressValue":
						SetProgressValue(ViewModel == null ? default(float) : ViewModel.ProgressValue);
						break;
					case "Record":
						SetRecord(ViewModel == null ? default(string) : ViewModel.Record);
						break;
					case "EventPointMarkerContentModels":
						SetEventPointMarkerContentModels(ViewModel == null ? default(EventPointMarkerViewModel[]) : ViewModel.EventPointMarkerContentModels);
						break;
					case "EventId":
						break;
							}
				});


			if (ViewModel != null)
			{
						SetBindingThis(ViewModel);


						SetEventOutline(ViewModel == null ? default(RankingEventOutline) : ViewModel.EventOutline);


						SetPeriod(ViewModel == null ? default(Period) : ViewModel.Period);


						SetStatus(ViewModel == null ? default(EventStatus) : ViewModel.Status);


						SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);


						SetRank(ViewModel == null ? default(int?) : ViewModel.Rank);


						SetProgressValue(ViewModel == null ? default(float) : ViewModel.ProgressValue);


						SetRecord(ViewModel == null ? default(string) : ViewModel.Record);


						SetEventPointMarkerContentModels(ViewModel == null ? default(EventPointMarkerViewModel[]) : ViewModel.EventPointMarkerContentModels);

			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
			// These labels are fixed localized terms. They are set once and do not depend on the
			// view model.
			_timeAttackCountLabelText.text = Loc.TermDefinition_FieldBossTimeAttackInfoDialog.VictoryCount;
			_rankLabelText.text = Loc.TermDefinition_EventContent.LeaderboardRank;
			
			// Re-emits the inner button's click with this view as the payload, so listeners can
			// tell which entry was pressed.
			_contentButton.Click.Subscribe(_ =>
			{
				_Click.OnNext(this);
			});
		}

		private void SetBindingThis(EventContentModel value)
		{
			// The subscription is registered in DataContextDisposables, tying it to the current
			// context. The lambda captures `value`, so the dialog uses the model bound at that
			// moment. FireAndForget starts the task without awaiting it.
			DataContextDisposables.Add(_rankButton.Click.Subscribe(() => ShowRankingDialogAsync(value).FireAndForget()));

			SetType(value);
		}
		
		private void SetType(EventContentModel value)
		{
			// The Discriminator of the outline's record decides which group is visible. Any other
			// discriminator leaves both groups as they were.
			var type = value.EventOutline.Record;

			switch (type.Discriminator)
			{
				case RankingEventRankRecordType.Point:
					_timeAttackGroup.SetActive(false);
					_pointSlider.value = value.ProgressValue;
					_pointGroup.SetActive(true);
					break;
				case RankingEventRankRecordType.TimeAttack:
					var record = (RankingEventRankRecordTimeAttack)type;
					_pointGroup.SetActive(false);
					// The count is shown against the final required threshold. For example,
					// VictoryCount 3 with RequiredPoints ending in 10 fills the localized format
					// with 3 and 10. Last() throws if RequiredPoints is empty.
					_timeAttackCountValueText.text = string.Format(Loc.TermDefinition_EventContent.TimeAttackProgressFormat, record.VictoryCount, value.EventOutline.RequiredPoints.Last());
					_timeAttackGroup.SetActive(true);
					break;	
			}
		}

		private void SetEventOutline(RankingEventOutline value)
		{
			// Refreshes the countdown every second for the current data context. Each call
			// registers a new interval with the captured outline.
			AddIntervalUpdateForDataContext(() => {
				UpdateRemainderTime(value);
			}, TimeSpan.FromSeconds(1), true);
		}
		
		private void SetPeriod(Period value)
		{
			_periodText.text = value.Format();
		}

		private void SetImageId(int value)
		{
			// The banner and the icon are loaded from the same id with different texture types.
			// Neither load is awaited, so setting the id returns immediately.
			ImageExtensions.SetBannerTextureAsync(_bannerRawImage, this.GetAssetManager(), value, WWWBannerTextureType.RankingEvent).FireAndForget();
			ImageExtensions.SetWWWIconTextureAsync(_iconRawImage, this.GetAssetManager(), value, WWWIconTextureType.RankingEventIcon).FireAndForget();
		}

		private void SetStatus(EventStatus value)
		{
			_eventStatus = value;
			// A status not listed here still updates _eventStatus but leaves the previous text on
			// screen.
			switch (value)
			{
				case EventStatus.Preinitiation:
					_statusText.text = Loc.TermDefinition_EventContent.InPreparation;
					break;
				case EventStatus.Open:
					_statusText.text = Loc.TermDefinition_EventContent.InProgress;
					break;
				case EventStatus.Closed:
					_statusText.text = Loc.TermDefinition_EventContent.Finished;
					break;
				default:
					break;
			}
		}

		private void SetProgressValue(float value)
		{
			_pointSlider.value = value;
		}

		private void SetRecord(string value)
		{
			_pointText.text = value;
		}
				
		private void SetEventPointMarkerContentModels(EventPointMarkerViewModel[] value)
		{
			_pointMarkerListView.DataContext = value;
		}
				
		private void SetRank(int? value)
		{
			_rankValueText.text = value.ToRankFormat();
		}
				
		private void UpdateRemainderTime(RankingEventOutline outline)
		{
			// Once the event is closed the reminder text is no longer rewritten, so it keeps its
			// last value. The status check below runs whether the event is closed or not.
			if (outline.EventStatus != EventStatus.Closed)
				_reminderText.text = string.Format(Loc.TermDefinition_EventContent.EventStatusFormat, outline.EventStatus.Format(), outline.GetAvailableRemainderTime().Format());
			if (_eventStatus != outline.EventStatus)
				SetStatus(outline.EventStatus);
		}

		private Task ShowRankingDialogAsync(EventContentModel vm)
		{
			// The dialog is shown only if fetching the dialog model succeeds. It is displayed as a
			// modal through this view's dialog group.
			return vm.GetRankingDialogModelAsync()
				.OnSuccessWithTask<RankingDialogModel>(ShowRankingDialogModelAsync);
		}

		private Task ShowRankingDialogModelAsync(RankingDialogModel model)
		{
			return this.GetDialogGroup().ShowModalDialogAsync(model);
		}
	}

}
