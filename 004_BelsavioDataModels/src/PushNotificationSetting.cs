using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Equality looks at both Type and EnableMode, so settings of different categories with
	/// the same mode compare unequal.
	/// </summary>
	public class PushNotificationSetting : IEquatable<PushNotificationSetting>, IRecordAccessor
	{
		/// <summary>
		/// Throws if other is null.
		/// </summary>
		public bool Equals(PushNotificationSetting other)
		{
			return Type == other.Type && EnableMode == other.EnableMode;
		}

		/// <summary>
		/// Type is part of equality; a change here alone makes two settings unequal.
		/// </summary>
		public PushNotificationCategoryType Type { get; set; }
		public PushNotificationEnabledMode EnableMode { get; set; }

		public PushNotificationSetting()
		{
		}

		public PushNotificationSetting(PushNotificationCategoryType type, PushNotificationEnabledMode enableMode)
		{
			Type = type;
			EnableMode = enableMode;
		}

		public PushNotificationSetting(PushNotificationSetting x) : this(x.Type, x.EnableMode)
		{
		}

		static PushNotificationSetting()
		{
			// Field indexes must match the Get and Set cases.
			TypeRepository.Register(typeof(PushNotificationSetting), new ComplexTypeInfo(typeof(PushNotificationSetting), new[]
			{
				new RecordFieldInfo(typeof(PushNotificationCategoryType), "type", 0),
				new RecordFieldInfo(typeof(PushNotificationEnabledMode), "enable_mode", 1),
			}, -216045783, New, (Func<object, IRecordAccessor>)null));
		}

		private static PushNotificationSetting New()
		{
			return new PushNotificationSetting();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Type;
				case 1: return EnableMode;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Type = (PushNotificationCategoryType)value; break;
				case 1: EnableMode = (PushNotificationEnabledMode)value; break;
			}
		}
	}
}
