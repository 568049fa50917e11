/*
 * Holds the fetched alliance mission master list as an indexed record with one field, index 0
 * "masters". Get/Set move the array by that index, and the numeric accessors carry nothing. The
 * IDependent implementation hands a MasterRepository on to the array once one is supplied.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ミッションマスタ一覧のレスポンスモデル
    /// </summary>
    public struct GetAllianceMissionMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// 取得した同盟ミッションマスタ一覧
        /// </summary>
        public AllianceMissionMaster[] Masters { get; set; }

        public GetAllianceMissionMastersResponse(AllianceMissionMaster[] masters)
            : this()
        {
            Masters = masters;
        }

        static GetAllianceMissionMastersResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMissionMastersResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionMastersResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(AllianceMissionMaster[]), "masters", 0, false),
                },
                346034283,
                () => default(GetAllianceMissionMastersResponse),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            return null;
        }

        /// <summary>
        /// Always returns default(Number), whatever the index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Only the array reference is stored, so the struct and whoever passed the array share it.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Masters = (AllianceMissionMaster[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The null check lets a default or unfilled response pass without forwarding. Only the
            // array held at the time of the call receives the repository, so an array stored by
            // Set afterwards has not been given it.
            if (Masters != null) Masters.SetRepository<AllianceMissionMaster, MasterRepository>(repository);
        }
    }
}
