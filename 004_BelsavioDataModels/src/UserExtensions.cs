/*
 * Classifies another user relative to a player, copies a User's identity and alliance fields into
 * a UserOutline, and defines UserForAlliance, a record that pairs a user with a power achievement
 * and a last login time. UserForAlliance registers its three fields with TypeRepository for
 * index-based Get and Set. It receives master and sync repositories through IDependent and hands
 * each to the wrapped User, and the sync repository also supplies the server time for the
 * elapsed-login value.
 */
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using System;

namespace Belsavio.DataModels
{
	public static class UserExtensions
	{
		public static UserRelationship GetRelationship(this IUser player, IUser user)
		{
			// A null user is None, and the self check comes before the alliance check, so the
			// player is never reported as Allied with itself.
			if (user == null) return UserRelationship.None;
			if (user.Id == player.Id) return UserRelationship.Self;
			if (IsAllied(user, player)) return UserRelationship.Allied;
			return UserRelationship.Other;
		}

		static bool IsAllied(IUser u1, IUser u2)
		{
			// Both users must belong to an alliance and share its id.
			return u1.HasAlliance && u2.HasAlliance && u1.AllianceSummary.Id == u2.AllianceSummary.Id;
		}

        public static UserOutline ToOutline(this User user)
        {
            return new UserOutline { HomeWorldId = user.HomeWorldId, VisitingWorldId = user.VisitingWorldId, Id = user.Id, ImageId = user.ImageId, Name = user.Name, AllianceSummary = user.AllianceSummary, AllianceMembership = user.AllianceMembership, EffectiveTitleMasterId = user.EffectiveTitleMasterId };
        }
    }

    public class UserForAlliance : IIdentifiable, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public Identity Id { get { return User.Id; } }

        public int PowerValue
        {
            get
            {
                int val = 0;
                // Comma separators are removed before parsing, so "1,234,567" becomes 1234567;
                // text that does not parse or exceeds the int range gives 0.
                Int32.TryParse(Power.Point.Replace(",", ""), out val);
                return val;
            }
        }
        public TimeSpan? ElapsedTimeSinceLastLogin
        {
            get
            {
                // The sync repository must be set first, because _inventories is only assigned
                // through IDependent.
                return LastLoginDate == null ? (TimeSpan?)null : _inventories.Time.CurrentServerTime - LastLoginDate.Value;
            }
        }

        public User User { get; set; }

        public Achievement Power { get; set; }

        public DateTimeOffset? LastLoginDate { get; set; }

        public UserForAlliance() : base() { }

        public UserForAlliance(User user, Achievement power, DateTimeOffset? lastLoginDate)
            : this()
        {
            // Arguments go through DeepClone, and a null argument leaves its property null.
            if (user != null) this.User = user.DeepClone();
            if (power != null) this.Power = power.DeepClone();
            this.LastLoginDate = lastLoginDate;
        }

        public UserForAlliance(UserForAlliance x)
            : this(x.User, x.Power, x.LastLoginDate)
        { }

        static UserForAlliance()
        {
            // The field indices here must match the cases in Get and Set.
            TypeRepository.Register(typeof(UserForAlliance), new ComplexTypeInfo(
                typeof(UserForAlliance),
                new[] {
                    new RecordFieldInfo(typeof(User), "user", 0),
                    new RecordFieldInfo(typeof(Achievement), "power", 1),
                    new RecordFieldInfo(typeof(DateTimeOffset?), "last_login_date", 2),
                },
                2038965659,
                New,
                null)
            );
        }

        static UserForAlliance New()
        {
            return new UserForAlliance();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.User;
                case 1:
                    return Power;
                case 2:
                    return LastLoginDate;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.User = (User)value;
                    break;
                case 1:
                    Power = (Achievement)value;
                    break;
                case 2:
                    LastLoginDate = (DateTimeOffset?)value;
                    break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only a User already present at this moment receives the repository, so set User
            // before calling SetRepository.
            if (this.User != null) this.User.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.User != null) this.User.SetRepository(repository);
        }
    }
}
