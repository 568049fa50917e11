/*
 * Wraps the list of an alliance's past missions as an indexed record whose only field, index 0
 * "missions", is read and written by Get/Set. The numeric accessors hold nothing because the field
 * is an array. When a MasterRepository is supplied through IDependent, it is passed on to the
 * mission array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ミッション挑戦履歴一覧のレスポンスモデル
    /// </summary>
    public struct GetAllianceMissionHistoriesResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// 挑戦履歴一覧
        /// </summary>
        public AllianceMission[] Missions { get; set; }

        public GetAllianceMissionHistoriesResponse(AllianceMission[] missions)
            : this()
        {
            Missions = missions;
        }

        static GetAllianceMissionHistoriesResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMissionHistoriesResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionHistoriesResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(AllianceMission[]), "missions", 0, false),
                },
                667108448,
                () => default(GetAllianceMissionHistoriesResponse),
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

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Stores the array reference it is given, and a null value clears the list.
        /// </summary>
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
            // Skipped when Missions is null, as it is on a default instance. An empty array is
            // still passed on, so the extension receives it with no elements.
            if (Missions != null) Missions.SetRepository<AllianceMission, MasterRepository>(repository);
        }
    }
}
