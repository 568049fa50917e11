/*
 * Returns the user's achievements as a single-array record, registered with TypeRepository under
 * field index 0. Unlike the master responses, it implements no repository dependency, so no
 * repository is passed on to the achievements after reading.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [Record]
    public struct GetUserAchievementsResponse : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>付与実績（type毎の現在の段階）</summary>
        public UserAchievement[] Achievements { get; set; }

        public GetUserAchievementsResponse(UserAchievement[] achievements)
        {
            Achievements = achievements;
        }

        static GetUserAchievementsResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(UserAchievement[]), "achievements", 0, false),
            };
            TypeRepository.Register(typeof(GetUserAchievementsResponse),
                new ComplexTypeInfo(typeof(GetUserAchievementsResponse), fields, 1303261684,
                    () => default(GetUserAchievementsResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The array reference is returned directly, not copied.
                case 0: return Achievements;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Null is accepted; an object that is not a UserAchievement array throws
                // InvalidCastException.
                case 0: Achievements = (UserAchievement[])value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The array field has no Number form, so every index yields default(Number) and
            // SetNumber ignores its input.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
