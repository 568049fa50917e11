/*
 * Represents one member as an alliance member list shows them: the member's outline, an
 * achievement whose Point text supplies a power number, and the last login time. PowerValue turns
 * the formatted point text into an int. ElapsedTimeSinceLastLogin measures against server time
 * taken from the SyncRepository. Both SetRepository implementations store their repository and
 * pass it on to the nested User outline, so the outline must be assigned before injection to
 * receive it.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class UserForAlliance : IIdentifiable, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// Reads User.Id, so the User outline must be set before this identity is requested.
		/// </summary>
		public Identity Id {
			get {
				return User.Id.ToIdentity ();
			}
		}

		public int PowerValue {
			get {
				int power = 0;
				// Commas are stripped before parsing, so a Point of "1,234,567" gives 1234567.
				// Text that fails to parse, including a number beyond int range, leaves power at
				// 0, since TryParse writes 0 on failure.
				int.TryParse(Power.Point.Replace(",", ""), out power);
				return power;
			}
		}

		public TimeSpan? ElapsedTimeSinceLastLogin {
			get {
				// No login date yields null rather than a span. Otherwise the SyncRepository must
				// already be injected to supply the current server time.
				if (LastLoginDate == null)
					return (TimeSpan?)null;
				return _inventories.Time.CurrentServerTime - LastLoginDate.Value;
			}
		}

		public UserOutline User {
			get;
			set;
		}

		public Achievement Power {
			get;
			set;
		}

		public DateTimeOffset? LastLoginDate {
			get;
			set;
		}

		public MemorialTitleOutline MemorialTitle {
			get;
			set;
		}

			
		public UserForAlliance()
		{
		}

		public UserForAlliance(UserOutline user, Achievement power, DateTimeOffset? lastLoginDate, MemorialTitleOutline memorialTitle)
		{
			User = user;
			Power = power;
			LastLoginDate = lastLoginDate;
            MemorialTitle = memorialTitle;
		}

		static UserForAlliance ()
		{
			TypeRepository.Register (typeof (UserForAlliance), new ComplexTypeInfo (typeof (UserForAlliance), new RecordFieldInfo [] {
				new RecordFieldInfo (typeof(UserOutline), "user", 0, false),
				new RecordFieldInfo (typeof(Achievement), "power", 1, false),
				new RecordFieldInfo (typeof(DateTimeOffset?), "last_login_date", 2, false),
                new RecordFieldInfo (typeof(MemorialTitleOutline), "memorial_title", 3, false)
			}, 296321052, () => new UserForAlliance (), null));
		}

		object IRecordAccessor.Get (int index)
		{
			switch (index) {
			case 0:
				return User;
			case 1:
				return Power;
			case 2:
				return LastLoginDate;
            case 3:
				return MemorialTitle;
			}
			return null;
		}

		/// <summary>
		/// No field is flagged numeric in the layout, so both numeric accessors have empty
		/// switches.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber (int index)
		{
			switch (index) {
			}
			return default(Number);
		}

		void IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
			case 0:
				User = (UserOutline) value;
				break;
			case 1:
				Power = (Achievement) value;
				break;
			case 2:
				LastLoginDate = (DateTimeOffset?) value;
				break;
            case 3:
				MemorialTitle = (MemorialTitleOutline) value;
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber (int index, Number value)
		{
			switch (index) {
			}
		}

		#region IDependent implementation

		/// <summary>
		/// The repository reaches only the User outline; MemorialTitle and Power are not passed it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository (SyncRepository repository)
		{
			_inventories = repository;
			if (User != null)
				User.SetRepository (repository);
		}

		#endregion

		MasterRepository MasterRepository {
			get { return _masters; }
		}

		#region IDependent implementation

		void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
		{
			_masters = repository;
			if (User != null)
				User.SetRepository (repository);
		}

		#endregion
	}
}
