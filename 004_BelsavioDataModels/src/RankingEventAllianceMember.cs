/*
 * One row of an alliance member event ranking: the points earned and the member's User. Besides
 * registry-driven access to "point" and "user", it implements IDependent for both MasterRepository
 * and SyncRepository. Each SetRepository stores the repository and passes it on to the current
 * User, so the nested object receives the same repositories.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// アライアンスのメンバーのイベントランキングリストの一行分
    /// </summary>
    public class RankingEventAllianceMember : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// These fields are assigned only by the two SetRepository implementations and stay null
        /// until those are called.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// アライアンスのメンバーのイベント中の獲得ポイント
        /// </summary>
        public int Point { get; set; }
        /// <summary>
        /// アライアンスのメンバー
        /// </summary>
        public User User { get; set; }

        public RankingEventAllianceMember()
        {
        }

        public RankingEventAllianceMember(int point, User user)
        {
            // User is required and deep-cloned, so the row keeps its own copy rather than the
            // caller's object.
            if (user == null) throw new ArgumentNullException("user");
            Point = point;
            User = user.DeepClone();
        }

        /// <summary>
        /// Chains to the cloning constructor. Copying a row whose User is null throws
        /// ArgumentNullException.
        /// </summary>
        public RankingEventAllianceMember(RankingEventAllianceMember x) : this(x.Point, x.User)
        {
        }

        static RankingEventAllianceMember()
        {
            TypeRepository.Register(typeof(RankingEventAllianceMember),
                                    new ComplexTypeInfo(typeof(RankingEventAllianceMember),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(int), "point", 0),
                                                            new RecordFieldInfo(typeof(User), "user", 1),
                                                        },
                                                        -1615529415,
                                                        New,
                                                        null));
        }

        private static RankingEventAllianceMember New()
        {
            return new RankingEventAllianceMember();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Point;
                case 1:
                    return User;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Point = (int)value;
                    break;
                case 1:
                    // Assigns the User as passed, without cloning. It also does not forward
                    // repositories that were already set, so SetRepository must run after the User
                    // is in place for the User to receive them.
                    User = (User)value;
                    break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Stores the repository first and then forwards it to User. If User is null at this
            // moment, no repository reaches a User assigned later.
            _masters = repository;
            if (User != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(User, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Follows the same store-then-forward order as the master repository overload, with
            // the same dependence on User already being set.
            _inventories = repository;
            if (User != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(User, repository);
        }
    }
}
