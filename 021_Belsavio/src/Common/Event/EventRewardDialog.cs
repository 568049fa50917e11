/*
 * Shows a ranking event's reward result in a dialog, driven by an EventRewardDialogModel held as
 * the data context. StartInternal first runs OnStart, which subscribes to data context and source
 * property changes and renders any model already present, and then wires the close button. A new
 * data context redraws every part through SetBindingThis and the Set helpers, while a single
 * property change redraws only the matching part. The model's record type decides whether the
 * point group or the time attack group is visible.
 */
namespace Belsavio.Common.Event
{
	using System;
	using System.Linq;
	using GeneratedCommon.Tasks;
	using WelneLio.UI.Controls.BindingTarget;
	using WelneLio;
	using TaskNavigation.Navigatables.Dialogs;
	using WelneLio.UI.Controls;
	using Belsavio.ResourceModel;
	using UnityEngine;
	using UnityEngine.UI;
	
	[DataContextTypeAttribute(typeof(global::Belsavio.Common.Event.EventRewardDialogModel))]
	public class EventRewardDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private ListView _pointMarkersListView;
		
		[SerializeField]
		private ListView _rewardContentsListView;
		
		[SerializeField]
		private Text _titleText;
		
		[SerializeField]
		private RawImage _bannerRawImage;
		
		[SerializeField]
		private RawImage _iconRawImage;
		
		[SerializeField]
		private Text _periodText;
		
		/// <summary>
		/// Visible only for point-type events; SetType switches it against _timeAttackGroup so only
		/// one of the two shows.
		/// </summary>
		[SerializeField]
		private GameObject _pointGroup;
		
		[SerializeField]
		private Text _pointText;
		
		/// <summary>
		/// Driven by the model's Progress value, not by Point.
		/// </summary>
		[SerializeField]
		private Slider _pointSlider;
		
		[SerializeField]
		private GameObject _timeAttackGroup;
		
		/// <summary>
		/// Holds fixed localized text set once in StartInternal; only the value text below changes
		/// per model.
		/// </summary>
		[SerializeField]
		private Text _timeAttackCountLabelText;
		
		[SerializeField]
		private Text _timeAttackCountValueText;
		
		[SerializeField]
		private Text _noteText;
		
		[SerializeField]
		private CommonButton _closeButton;
		
		#region DataContext
		
		Type WelneLio.IDataContextType.DataContextType
		{
			get
			{
				return typeof(global::Belsavio.Common.Event.EventRewardDialogModel);
			}
		}
		
		/// <summary>
		/// Casts DataContext, so this is null while no context is set.
		/// </summary>
		public new global::Belsavio.Common.Event.EventRewardDialogModel ViewModel
		{
			get
			{
				return ((global::Belsavio.Common.Event.EventRewardDialogModel)(this.DataContext));
			}
		}
		
		/// <summary>
		/// Called from StartInternal before the close button is wired.
		/// </summary>
		private new void OnStart()
		{
			// Each non-null context redraws the header, both images, period, slider, both lists
			// and the note; a null context returns early and leaves the view as it was.
			this.DataContextChanged.Subscribe((dc) =>
			{
				if ((this.ViewModel == null))
				{
					return;
				}
				// Sets the title and record-type group and plays the reward sound, so the sound
				// plays once for every non-null context applied.
				this.SetBindingThis(this.ViewModel);
				this.SetImageId(((this.ViewModel == null) 
								? (global::System.Int32)(0) 
								: this.ViewModel.ImageId));
				this.SetPeriod(((this.ViewModel == null) 
								? null 
								: this.ViewModel.Period));
				this.SetProgress(((this.ViewModel == null) 
								? (global::System.Single)(0) 
								: this.ViewModel.Progress));
				((global::WelneLio.UI.Controls.ItemsControl)(this._pointMarkersListView)).DataContext = ((this.ViewModel == null) 
						? null 
						: this.ViewModel.PointMarkers);
				((global::WelneLio.UI.Controls.ItemsControl)(this._rewardContentsListView)).DataContext = ((this.ViewModel == null) 
						? null 
						: this.ViewModel.RewardContents);
				this.SetNote(((this.ViewModel == null) 
								? null 
								: this.ViewModel.Note));
			});
			// Redraws only the part tied to the changed property; Title, Point and IsClosed hit a
			// bare break because they are read only in SetBindingThis, which runs when a whole
			// context is applied.
			this.SourcePropertyChangedEvent.Subscribe((value) =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Title":
					{
						break;
					}
					case "ImageId":
					{
						this.SetImageId(((this.ViewModel == null) 
										? (global::System.Int32)(0) 
										: this.ViewModel.ImageId));
						break;
					}
					case "Period":
					{
						this.SetPeriod(((this.ViewModel == null) 
										? null 
										: this.ViewModel.Period));
						break;
					}
					case "Point":
					{
						break;
					}
					case "Progress":
					{
						this.SetProgress(((this.ViewModel == null) 
										? (global::System.Single)(0) 
										: this.ViewModel.Progress));
						break;
					}
					case "PointMarkers":
					{
						((global::WelneLio.UI.Controls.ItemsControl)(this._pointMarkersListView)).DataContext = ((this.ViewModel == null) 
								? null 
								: this.ViewModel.PointMarkers);
						break;
					}
					case "RewardContents":
					{
						((global::WelneLio.UI.Controls.ItemsControl)(this._rewardContentsListView)).DataContext = ((this.ViewModel == null) 
								? null 
								: this.ViewModel.RewardContents);
						break;
					}
					case "IsClosed":
					{
						break;
					}
					case "Note":
					{
						this.SetNote(((this.ViewModel == null) 
										? null 
										: this.ViewModel.Note));
						break;
					}
				}
			});
			// Renders a model that is already present when start runs.
			if ((this.ViewModel != null))
			{
				this.SetBindingThis(this.ViewModel);
				this.SetImageId(((this.ViewModel == null) 
								? (global::System.Int32)(0) 
								: this.ViewModel.ImageId));
				this.SetPeriod(((this.ViewModel == null) 
								? null 
								: this.ViewModel.Period));
				this.SetProgress(((this.ViewModel == null) 
								? (global::System.Single)(0) 
								: this.ViewModel.Progress));
				((global::WelneLio.UI.Controls.ItemsControl)(this._pointMarkersListView)).DataContext = ((this.ViewModel == null) 
						? null 
						: this.ViewModel.PointMarkers);
				((global::WelneLio.UI.Controls.ItemsControl)(this._rewardContentsListView)).DataContext = ((this.ViewModel == null) 
						? null 
						: this.ViewModel.RewardContents);
				this.SetNote(((this.ViewModel == null) 
								? null 
								: this.ViewModel.Note));
			}
		}
		#endregion
		
		protected override void StartInternal()
		{
			this.OnStart();
			// The victory-count label does not depend on the model, so it is set once here.
			this._timeAttackCountLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.VictoryCount;
			this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			this.Disposables.Add(this._closeButton.Click.Subscribe(() =>
			{
				this.Close();
			}));
		}
		
		private void SetBindingThis(EventRewardDialogModel value)
		{
			this._titleText.text = value.Title;
			this.SetType(value);
			this.Play(SoundEffectNames.EventReward, WelneLio.Audio.EnsembleMode.Additional).FireAndForget();
		}
		
		/// <summary>
		/// Point and TimeAttack each hide the other group before filling and showing their own; any
		/// other record type leaves both groups unchanged.
		/// </summary>
		private void SetType(EventRewardDialogModel value)
		{
			switch (value.RecordType)
			{
				case global::Belsavio.DataModels.RankingEventRankRecordType.Point:
				{
					this._timeAttackGroup.SetActive(false);
					// IsClosed picks the final or current wording, and Top is the player's point
					// total.
					this._pointText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.EventResultFormat, (value.IsClosed ? I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.FinalPoint : I2.Loc.ScriptLocalization.TermDefinition_EventRewardDialog.CurrentPoint), value.Point.Top.ToSeparateString());
					this._pointGroup.SetActive(true);
					break;
				}
				case global::Belsavio.DataModels.RankingEventRankRecordType.TimeAttack:
				{
					this._pointGroup.SetActive(false);
					// With Top 3 and Bottom 5 the format's two slots get 3 and 5, the victory
					// count against the last required value.
					this._timeAttackCountValueText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_EventContent.TimeAttackProgressFormat, value.Point.Top, value.Point.Bottom);
					this._timeAttackGroup.SetActive(true);
					break;
				}
			}
		}
		
		private void SetPeriod(global::Belsavio.DataModels.Period value)
		{
			this._periodText.text = value.Format();
		}
		
		private void SetImageId(int value)
		{
			// Banner and icon load from the same id without being awaited, so either may appear
			// first.
			this._bannerRawImage.SetBannerTextureAsync(this.GetAssetManager(), value, WWWBannerTextureType.RankingEvent).FireAndForget();
			this._iconRawImage.SetWWWIconTextureAsync(this.GetAssetManager(), value, WWWIconTextureType.RankingEventIcon).FireAndForget();
		}
		
		private void SetProgress(float value)
		{
			this._pointSlider.value = value;
		}
		
		private void SetNote(string value)
		{
			this._noteText.text = value;
		}
	}
}
