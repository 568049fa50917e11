/*
 * Wraps the current alliance mission list as an indexed record with one array field, index 0
 * "missions", read and written by Get/Set. Its field layout has the same shape as the mission
 * history response, but it is registered under its own type and its own number.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ミッション一覧のレスポンスモデル
    /// </summary>
    public struct GetAllianceMissionsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// ミッション一覧
        /// </summary>
        public AllianceMission[] Missions { get; set; }

        public GetAllianceMissionsResponse(AllianceMission[] missions)
            : this()
        {
            Missions = missions;
        }

        static GetAllianceMissionsResponse()
        {
            // The factory is default(GetAllianceMissionsResponse), so a record made by it starts
            // with a null list.
            TypeRepository.Register(typeof(GetAllianceMissionsResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionsResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(AllianceMission[]), "missions", 0, false),
                },
                1545097047,
                () => default(GetAllianceMissionsResponse),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Missions;
            }
            return null;
        }

        /// <summary>
        /// No numeric fields exist: every index yields default(Number), and SetNumber discards its
        /// input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Missions = (AllianceMission[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Forwards the MasterRepository to the mission array when one is present, while a null
            // list gets nothing.
            if (Missions != null) Missions.SetRepository<AllianceMission, MasterRepository>(repository);
        }
    }
}
