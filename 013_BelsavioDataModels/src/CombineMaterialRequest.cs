/*
 * Carries a single Material, exposes it at index 0 to the GeneratedCommon reflection and
 * serialization layer, and accepts only the master repository. No field is numeric, so GetNumber
 * always yields the default Number and SetNumber ignores every call. SetRepository stores the
 * repository and passes it to Material when one is set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class CombineMaterialRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        public Material Material { get; set; }

        public CombineMaterialRequest()
        {
        }

        public CombineMaterialRequest(Belsavio.DataModels.Material material)
        {
            this.Material = material;
        }

        static CombineMaterialRequest()
        {
            // Material is marked false, which matches the empty switches in GetNumber and
            // SetNumber.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CombineMaterialRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.CombineMaterialRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.Material), "material", 0, false) }, -397343077, () => new Belsavio.DataModels.CombineMaterialRequest(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.Material;
            }
            return null;
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // A Material assigned after SetRepository does not get the stored repository,
                    // so SetRepository must be called again after this field is filled.
                    this.Material = (global::Belsavio.DataModels.Material)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
            }
        }

        protected MasterRepository _masters;

        /// <summary>
        /// Returns _masters, which is null until SetRepository runs.
        /// </summary>
        private MasterRepository MasterRepository => this._masters;

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // A null Material is skipped, so only _masters is set.
            if(this.Material!=null)this.Material.SetRepository(repository);
        }
    }
}
