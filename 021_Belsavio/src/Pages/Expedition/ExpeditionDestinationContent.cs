/*
 * Defines the model and view for one destination marker on an expedition area. The model keeps the
 * destination info and its map position. It mirrors the info's related job into a notifying Job
 * property, refreshed on first attach and whenever that job source changes. The view places itself
 * at the position and fills in name, grade, icon, job icon and completed badge. Once per second it
 * recomputes the remaining-time text and lock icon from the info's period and research
 * requirements. Pressing the button stores the destination master in Result and raises the view's
 * click.
 */
using System;
using WelneLio.ComponentModel;
using System.Linq;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.ComponentModel.Inventories;
using System.Reactive.Disposables;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using WelneLio.Inventories;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionDestinationContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backing storage for Job. SetProperty writes through a ref to the struct field inside it.
		/// </summary>
		NotifyRecord _value;

		public ExpeditionDestinationContentModel (ExpeditionDestinationInfo info, Position position)
		{
			this.Info = info;
			this.Position = position;
		}

		#region Job
		struct NotifyRecord
		{
			public Job Job;
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs JobProperty = new System.ComponentModel.PropertyChangedEventArgs ("Job");

		public Job Job {
			get { return this._value.Job; }
			set {
				SetProperty (ref this._value.Job, value, JobProperty);
			}
		}
		#endregion

		public ExpeditionDestinationInfo Info { get; private set; }

		public Position Position { get; private set; }

		/// <summary>
		/// Master, IsCompleted, DisplayGrade and Name are read through Info on each access and
		/// raise no change notification. Only Job does.
		/// </summary>
		public ExpeditionDestinationMaster Master { get { return this.Info.Master; } }

		public bool IsCompleted { get { return this.Info.IsCompleted (); } }

		public int DisplayGrade { get { return this.Info.Master.DisplayGrade; } }

		public string Name { get { return this.Info.Master.Name; } }

		/// <summary>
		/// The subscription lives in Disposables. The direct Invalidate call fills Job at once
		/// instead of waiting for the first change.
		/// </summary>
		protected override void OnFirstAttaching ()
		{
			base.OnFirstAttaching ();

			Disposables.Add (Info.RelatedJob.Changed.Subscribe (_ => {
				Invalidate ();
			}));
			Invalidate ();
		}

		public void Invalidate ()
		{
			// A null Item gives a null Job, which hides the job icon in the view.
			this.Job = this.Info.RelatedJob.Item;
		}
	}

	[DataContextType (typeof(ExpeditionDestinationContentModel))]
	public class ExpeditionDestinationContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IViewResult<ExpeditionDestinationMaster>
	{
		[SerializeField]
		Text
			_nameText;

		[SerializeField]
		CommonButton
			_button;
		
		[SerializeField]
		ExpeditionDestinationIconContent
			_iconContent;

		[SerializeField]
		CanvasGroup
			_lockIconGroup;

		[SerializeField]
		Text
			_gradeText;

		[SerializeField]
		CanvasGroup
			_jobIconGroup;

		[SerializeField]
		CanvasGroup
			_completedBadgeGroup;

		[SerializeField]
		Text
			_remainderTimeText;

		#region IDataContextType implementation

		System.Type IDataContextType.DataContextType { get { return typeof(ExpeditionDestinationContentModel); } }

		public ExpeditionDestinationContentModel ViewModel { get { return (ExpeditionDestinationContentModel)this.DataContext; } }

		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}
					SetBindingThis (ViewModel);
					SetJob ((ViewModel == null ? null : ViewModel.Job));
					SetPosition ((ViewModel == null ? null : ViewModel.Position));
					SetMaster ((ViewModel == null ? null : ViewModel.Master));
					SetIsCompleted ((ViewModel == null ? false : ViewModel.IsCompleted));
					SetDisplayGrade ((ViewModel == null ? 0 : ViewModel.DisplayGrade));
					SetName ((ViewModel == null ? null : ViewModel.Name));
				});

			SourcePropertyChangedEvent
				.Subscribe (value => {
					switch (value.EventArgs.PropertyName) {
					case "Job":
						SetJob ((ViewModel == null ? null : ViewModel.Job));
						break;
					case "Info":
						break;
					case "Position":
						SetPosition ((ViewModel == null ? null : ViewModel.Position));
						break;
					case "Master":
						SetMaster ((ViewModel == null ? null : ViewModel.Master));
						break;
					case "IsCompleted":
						SetIsCompleted ((ViewModel == null ? false : ViewModel.IsCompleted));
						break;
					case "DisplayGrade":
						SetDisplayGrade ((ViewModel == null ? 0 : ViewModel.DisplayGrade));
						break;
					case "Name":
						SetName ((ViewModel == null ? null : ViewModel.Name));
						break;
					}
				});
	

			if (ViewModel != null) {
				SetBindingThis (ViewModel);
				SetJob ((ViewModel == null ? null : ViewModel.Job));
				SetPosition ((ViewModel == null ? null : ViewModel.Position));
				SetMaster ((ViewModel == null ? null : ViewModel.Master));
				SetIsCompleted ((ViewModel == null ? false : ViewModel.IsCompleted));
				SetDisplayGrade ((ViewModel == null ? 0 : ViewModel.DisplayGrade));
				SetName ((ViewModel == null ? null : ViewModel.Name));
			}
		}

		#endregion

		public ExpeditionDestinationMaster Result { get; private set; }

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();
		}

		void SetBindingThis (ExpeditionDestinationContentModel value)
		{
			DataContextDisposables.Add (_button.Click.Subscribe (() => {
				Result = value.Info.Master;
				_Click.OnNext (this);
			}));
			// Registered for the data context with a one-second interval. Each update uses the
			// info captured in this binding.
			AddIntervalUpdateForDataContext (() => {
				UpdateRemainderTime (value.Info);
			}, TimeSpan.FromSeconds (1), true);
		}

		/// <summary>
		/// With a period there are three cases; take start 10:00 and end 12:00. At 11:30 it shows
		/// 30 minutes left and unlocks. At 9:00 it shows the before-start format with 1 hour and
		/// locks. At 12:30 it shows Closed and locks. At exactly 12:00 the open branch runs with
		/// zero left, and at exactly 10:00 the before-start branch runs with zero.
		/// </summary>
		public void UpdateRemainderTime (ExpeditionDestinationInfo info)
		{
			var period = info.GetPeriod ();
			if (period != null) {
				if (period.End < info.CurrentServerTime) {
					this._remainderTimeText.text = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionCommon.Closed;
					SetIsLocked (info, true);
				} else if (period.Start < info.CurrentServerTime) {
					var remainder = period.End - info.CurrentServerTime;
					// This guard keeps the shown time from going negative.
					if (remainder.Ticks <= 0) {
						remainder = TimeSpan.Zero;
					}
					this._remainderTimeText.text = remainder.FormatShortTimeDays ();
					SetIsLocked (info, false);
				} else {
					var remainder = period.Start - info.CurrentServerTime;
					if (remainder.Ticks <= 0) {
						remainder = TimeSpan.Zero;
					}
					this._remainderTimeText.text = string.Format (I2.Loc.ScriptLocalization.TermDefinition_ExpeditionCommon.PreinitiationProgressFormat, remainder.FormatShortTimeDays ());
					SetIsLocked (info, true);
				}
			} else {
				this._remainderTimeText.text = string.Empty;
				// 常時開放の場合
				SetIsLocked (info, false);
			}
		}

		/// <summary>
		/// Only research requirements are checked. The lock shows when they are not met or when
		/// isExpired is true, which callers pass for both closed and not-yet-open periods.
		/// </summary>
		void SetIsLocked (ExpeditionDestinationInfo info, bool isExpired)
		{
			var requirements = info.Requirements
				.OfType<RequirementResearchForExpedition> ().ToArray ();
			var isEnough = requirements.IsEnough ();
			this._lockIconGroup.SetVisible (!isEnough || isExpired);
		}

		void SetPosition (Position value)
		{
			this.transform.localPosition = value.ToVector3 ();
		}

		void SetMaster (ExpeditionDestinationMaster value)
		{
			// A new icon model is built for each master passed in.
			this._iconContent.DataContext = new ExpeditionDestinationIconContentModel (value);
		}

		void SetJob (Job value)
		{
			_jobIconGroup.SetVisible (value != null);
		}

		void SetIsCompleted (bool value)
		{
			_completedBadgeGroup.SetVisible (value);
		}

		void SetDisplayGrade (int value)
		{
			_gradeText.text = value.ToString ();
		}

		void SetName (string value)
		{
			_nameText.text = value;
		}
	}
}
