/*
 * Holds the daily barrier's enabled flag, start time and end time as notifying properties for the
 * boost list. They are filled from a shared DailyBarrierInfo item when the model is first
 * attached, and again on each later update of that item. Changes go the other way through
 * OptionModel rather than being set here, so the shown values change only when the item reports an
 * update. The same item is used to build the settings dialog model and the job request executor.
 */
using System;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using I2.Loc;
using UniRx;

namespace Belsavio.Pages.Boost
{
	public class BoostDailyBarrierContentModel : BoostCategoryContentModelBase
	{
		public BoostDailyBarrierContentModel(
			OptionModel optionModel,
			INotifyItemChangedItem<DailyBarrierInfo> dailyBarrierInfo,
			SyncTime syncTime)
		{
			_optionModel = optionModel;
			_dailyBarrierInfo = dailyBarrierInfo;
			_syncTime = syncTime;
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs IsEnabledProperty	= new System.ComponentModel.PropertyChangedEventArgs("IsEnabled");
		static readonly System.ComponentModel.PropertyChangedEventArgs StartTimeProperty	= new System.ComponentModel.PropertyChangedEventArgs("StartTime");
		static readonly System.ComponentModel.PropertyChangedEventArgs EndTimeProperty		= new System.ComponentModel.PropertyChangedEventArgs("EndTime");
		
		/// <summary>
		/// The three bound values share one struct, so SetProperty can take a ref to each field and
		/// raise the matching cached event args.
		/// </summary>
		struct NotifyRecord
		{
			public bool		IsEnabled;
			public TimeOfDay	StartTime; 
			public TimeOfDay	EndTime; 
		}
		
		NotifyRecord	_value;

		public bool IsEnabled
		{
			get
			{
				return _value.IsEnabled;
			}
			set
			{
				SetProperty(ref _value.IsEnabled, value, IsEnabledProperty);
			}
		}

		public TimeOfDay StartTime
		{
			get
			{
				return _value.StartTime;
			}
			set
			{
				SetProperty(ref _value.StartTime, value, StartTimeProperty);
			}
		}

		public TimeOfDay EndTime
		{
			get
			{
				return _value.EndTime;
			}
			set
			{
				SetProperty(ref _value.EndTime, value, EndTimeProperty);
			}
		}
		readonly OptionModel _optionModel;
		
		INotifyItemChangedItem<DailyBarrierInfo>	_dailyBarrierInfo;
		SyncTime						_syncTime;

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// The subscription goes into Disposables so it ends with the model. The direct call
			// after it fills the values at once, even if no update ever arrives.
			Disposables.Add(
				_dailyBarrierInfo.ItemUpdated().Subscribe(info => UpdateDailyBarrierInfo(info))
			);
			
			UpdateDailyBarrierInfo(_dailyBarrierInfo.Item);
		}

		private void UpdateDailyBarrierInfo(DailyBarrierInfo info)
		{
			// A null item shows the barrier as disabled, with 00:00:00 as both the start and the
			// end time.
			if (info == null)
			{
				IsEnabled = false;
				StartTime = new TimeOfDay(0, 0, 0);
				EndTime = new TimeOfDay(0, 0, 0);
			}
			else
			{
				IsEnabled = info.IsEnabled;
				StartTime = info.StartTime;
				
				// The end time comes from the start time set on the line above, through
				// info.GetEndTime.
				EndTime = info.GetEndTime(StartTime);
			}
		}

		/// <summary>
		/// IsEnabled is not set here; it changes only when UpdateDailyBarrierInfo runs on the next
		/// item update.
		/// </summary>
		public Task SetDailyBarrierEnabledAsync(bool enabled)
		{
			return _optionModel.SetDailyBarrierEnabledAsync(enabled);
		}

		public Task UpdateDailyBarrierStartTimeAsync(TimeOfDay time){
			return _optionModel.UpdateDailyBarrierStartTimeAsync(time);
		}

		public BoostDailyBarrierSettingDialogModel CreateBoostDailyBarrierSettingDialogModel()
		{
			// Passes the item as it is at call time, which may be null before any info has
			// arrived.
			return new BoostDailyBarrierSettingDialogModel(_dailyBarrierInfo.Item, _syncTime);
		}

		/// <summary>
		/// The daily barrier's requests to the server.
		/// </summary>
		public BoostDailyBarrierJobRequestExecutor JobRequestExecutor => new BoostDailyBarrierJobRequestExecutor(_optionModel, _dailyBarrierInfo);
	}
	
}
