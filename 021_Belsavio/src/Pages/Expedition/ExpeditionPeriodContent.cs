/*
 * Shows a destination's open period as text plus a check or cross toggle. After first attach, the
 * model recomputes the text once per second from the info's period and the current server time,
 * and sets IsExpired. The view copies both into its text and toggles whenever the model reports a
 * change. With no period, the text is empty.
 */
using System;
using WelneLio.ComponentModel;
using System.ComponentModel;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.Support.Unity;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.ComponentModel.Inventories;
using System.Reactive.Disposables;
using Belsavio.DataModels;
using UniRx.Triggers;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionPeriodContentModel : DisposeOnDetachingBindableBase
	{
		public ExpeditionPeriodContentModel (ExpeditionDestinationInfo info)
		{
			this._info = info;
		}

		#region PeriodText

		static readonly System.ComponentModel.PropertyChangedEventArgs
			PeriodTextProperty = new System.ComponentModel.PropertyChangedEventArgs ("PeriodText");

		public string PeriodText {
			get { return this._value.PeriodText; }
			set {
				SetProperty (ref this._value.PeriodText, value, PeriodTextProperty
				);
			}
		}
		#endregion

		#region IsExpired

		static readonly System.ComponentModel.PropertyChangedEventArgs
			IsExpiredProperty = new System.ComponentModel.PropertyChangedEventArgs ("IsExpired");

		public bool IsExpired {
			get { return this._value.IsExpired; }
			set {
				SetProperty (ref this._value.IsExpired, value, IsExpiredProperty
				);
			}
		}
		#endregion

		NotifyRecord _value;
		ExpeditionDestinationInfo _info;
		struct NotifyRecord
		{
			public string PeriodText;
			public bool IsExpired;
		}

		protected override void OnFirstAttaching ()
		{
			base.OnFirstAttaching ();

			// AddIntervalUpdate ties the one-second timer to the model's attach lifetime.
			AddIntervalUpdate (UpdateRemainderTime, TimeSpan.FromSeconds (1));
		}

		void UpdateRemainderTime ()
		{
			PeriodText = UpdateRemainderTime (this._info);
			// The same period is read twice: once inside the text method and once here.
			var period = this._info.GetPeriod ();
			// With no period, IsExpired is not touched and keeps its last value, which is false by
			// default.
			if (period != null) {
				// True both after the end and before the start. At exactly the start or end
				// neither comparison holds, so IsExpired is false while the text shows zero time.
				IsExpired = period.End < _info.CurrentServerTime || period.Start > _info.CurrentServerTime;
			}
		}

		/// <summary>
		/// Returns Closed after the end, the remaining-time format while open, and the before-start
		/// format otherwise. For example, with start 10:00, end 12:00 and now 11:15, it gives the
		/// remaining-time format with 45 minutes. It uses Format rather than the short day format
		/// used by the destination marker.
		/// </summary>
		public string UpdateRemainderTime (ExpeditionDestinationInfo info)
		{
			var period = info.GetPeriod ();
			if (period != null) {
				if (period.End < info.CurrentServerTime) {
					return I2.Loc.ScriptLocalization.TermDefinition_ExpeditionCommon.Closed;
				} else if (period.Start < info.CurrentServerTime) {
					var remainder = period.End - info.CurrentServerTime;
					if (remainder.Ticks <= 0) {
						remainder = TimeSpan.Zero;
					}
					return string.Format (I2.Loc.ScriptLocalization.TermDefinition_ExpeditionPeriodContentModel.RemainingTimeFormat, remainder.Format ());
				} else {
					var remainder = period.Start - info.CurrentServerTime;
					if (remainder.Ticks <= 0) {
						remainder = TimeSpan.Zero;
					}
					return string.Format (I2.Loc.ScriptLocalization.TermDefinition_ExpeditionCommon.PreinitiationProgressFormat, remainder.Format ());
				}
			}
			// 常時開放の場合
			return string.Empty;
		}
	}

	[DataContextType (typeof(ExpeditionPeriodContentModel))]
	public class ExpeditionPeriodContent : CommonView, IDataContextType
	{
		[SerializeField]
		Text
			_periodText;

		[SerializeField]
		Toggle
			_checkToggle;

		[SerializeField]
		Toggle
			_crossToggle;

		#region IDataContextType implementation

		System.Type IDataContextType.DataContextType { get { return typeof(ExpeditionPeriodContentModel); } }

		public ExpeditionPeriodContentModel ViewModel { get { return (ExpeditionPeriodContentModel)this.DataContext; } }

		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}

					SetPeriodText ((ViewModel == null ? null : ViewModel.PeriodText));
					SetIsExpired ((ViewModel == null ? false : ViewModel.IsExpired));
				});


			SourcePropertyChangedEvent
				.Subscribe (value => {
					switch (value.EventArgs.PropertyName) {
					case "PeriodText":
						SetPeriodText ((ViewModel == null ? null : ViewModel.PeriodText));
						break;
					case "IsExpired":
						SetIsExpired ((ViewModel == null ? false : ViewModel.IsExpired));
						break;
					}
				});


			if (ViewModel != null) {
				SetPeriodText ((ViewModel == null ? null : ViewModel.PeriodText));
				SetIsExpired ((ViewModel == null ? false : ViewModel.IsExpired));
			}
		}

		#endregion

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();
		}

		void SetPeriodText (string value)
		{
			_periodText.text = value;
		}

		void SetIsExpired (bool value)
		{
			// The two toggles always hold opposite states, so exactly one is on.
			_checkToggle.isOn = !value;
			_crossToggle.isOn = value;
		}
	}
}
