/*
 * Returns push notification settings plus a SleepModeOption as a two-field record, registered with
 * TypeRepository as "settings" at index 0 and "sleep_mode_option" at index 1, the indexes Get and
 * Set switch on. Construction deep-clones both parts, and each is checked for null on its own.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetPushNotificationSettingResponse : GeneratedCommon.Reflection.IRecordAccessor
	{

		public PushNotificationSetting[] Settings{ get; set;}
		public SleepModeOption SleepModeOption{ get; set;}

		public GetPushNotificationSettingResponse () {}
		/// <summary>
		/// For example, a null settings with a non-null option leaves Settings null while
		/// SleepModeOption becomes a clone. Each setting is cloned into a new array.
		/// </summary>
		public GetPushNotificationSettingResponse (System.Collections.Generic.IEnumerable<PushNotificationSetting> settings, SleepModeOption sleepModeOption)
		{
			if (settings != null)
			Settings = settings.Select (a => a.DeepClone ()).ToArray ();
			if (sleepModeOption != null)
			SleepModeOption = sleepModeOption.DeepClone ();
		}
		public GetPushNotificationSettingResponse (GetPushNotificationSettingResponse x)
		: this (x.Settings, x.SleepModeOption)
		{}

		static GetPushNotificationSettingResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetPushNotificationSettingResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetPushNotificationSettingResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PushNotificationSetting[]), "settings", 0),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SleepModeOption), "sleep_mode_option", 1),
				},
				-440053713,
				New,
				null
			));
		}
		static GetPushNotificationSettingResponse New ()
		{
			return new GetPushNotificationSettingResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Settings;
				case 1:  return this.SleepModeOption;
			}
			return null;
		}

		/// <summary>
		/// Values are stored by reference after the cast, and unknown indexes are ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Settings = (PushNotificationSetting[])value; break;
				case 1: this.SleepModeOption = (SleepModeOption)value; break;
			}
		}
	}
}
