/*
 * Carries an array of TerrainMaster records as a one-field record registered with TypeRepository
 * under "masters" at index 0. Elements are DeepCloned into a new array on construction, and the
 * accessor methods get and set that array by index. A MasterRepository handed in is kept and
 * forwarded to the array.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetTerrainMastersResponse : IRecordAccessor,
        IDependent<MasterRepository>
    {
        public TerrainMaster[] Masters
        {
            get;
            set;
        }


        public GetTerrainMastersResponse() { }

        public GetTerrainMastersResponse(IEnumerable<TerrainMaster> masters)
        {
            // A null sequence leaves Masters null, so SetRepository later skips the forward.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }

        public GetTerrainMastersResponse(GetTerrainMastersResponse x) : this(x.Masters) { }

        static GetTerrainMastersResponse()
        {
            TypeRepository.Register(typeof(GetTerrainMastersResponse), new ComplexTypeInfo(typeof(GetTerrainMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(TerrainMaster[]), "masters", 0) }, 719178769, New, null));
        }

        private static GetTerrainMastersResponse New()
        {
            return new GetTerrainMastersResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Masters = (TerrainMaster[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Each call overwrites the stored repository, and the array only receives it when it
            // is already set.
            if (Masters != null) Masters.SetRepository(repository);
        }

        #endregion
    }
}
