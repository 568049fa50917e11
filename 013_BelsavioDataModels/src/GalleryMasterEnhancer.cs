/*
 * Gallery entry for a single enhancer, picked out by MasterId, on top of the fields GalleryMaster
 * already carries. The static constructor registers a five-field schema with TypeRepository. The
 * explicit accessors read and write those same fields by the index given there, so both must
 * change together when a field is added. SetRepository stores the MasterRepository in _masters,
 * and GetDummyEnhancer later hands it to the enhancer it builds.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class GalleryMasterEnhancer : GalleryMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Record

        public int MasterId { get; set; }

        #endregion


        #region Constructor

        public GalleryMasterEnhancer() { }

        public GalleryMasterEnhancer(
            int id,
            int number,
            string hint,
            bool? hideIfNotAquired,
            int masterId)
        {
            Id = id;
            Number = number;
            Hint = hint;
            HideIfNotAquired = hideIfNotAquired;
            MasterId = masterId;
        }

        #endregion


        #region TypeInfo

        static GalleryMasterEnhancer()
        {
            // The indexes listed here are the values Get, Set, GetNumber and SetNumber switch on.
            // The boolean flag is true exactly for the fields the Number accessors handle, and it
            // is false only for hint.
            TypeRepository.Register(typeof(GalleryMasterEnhancer), new MergedChildTypeInfo(typeof(GalleryMasterEnhancer), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "number", 1, true),
                new RecordFieldInfo(typeof(string), "hint", 2, false),
                new RecordFieldInfo(typeof(bool?), "hide_if_not_aquired", 3, true),
                new RecordFieldInfo(typeof(int), "master_id", 4, true)
            }, 500073744, () => new GalleryMasterEnhancer(), 3, null));
        }

        /// <summary>
        /// Returns the field at the registered index, boxed. An index outside 0 to 4 yields null
        /// rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 2: return Hint;
                case 3: return HideIfNotAquired;
                case 4: return MasterId;
            }
            return null;
        }

        /// <summary>
        /// Index 2 (hint) has no numeric form, so it falls through with unknown indexes to
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 3: return HideIfNotAquired;
                case 4: return MasterId;
            }
            return default(Number);
        }

        /// <summary>
        /// Each value must already be the registered type. For example, index 4 given a null or a
        /// boxed long fails at the unboxing cast. An unknown index is silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Number = (int)value; break;
                case 2: Hint = (string)value; break;
                case 3: HideIfNotAquired = (bool?)value; break;
                case 4: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 1: Number = value; break;
                case 3: HideIfNotAquired = value; break;
                case 4: MasterId = value; break;
            }
        }
        #endregion


        #region Dependency
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion

        /// <summary>
        /// Looked up through MasterRepository from MasterId on every access; nothing is cached.
        /// </summary>
        public EnhancerMaster EnhancerMaster => MasterRepository.GetEnhancer(MasterId);

        /// <summary>
        /// Builds a new Enhancer from this entry's MasterId and the requested grade, with 0 as its
        /// third argument. It attaches whatever repository SetRepository last stored in _masters.
        /// </summary>
        public Enhancer GetDummyEnhancer(int grade) =>
            new Enhancer(this.MasterId, grade, 0)
            .With(_masters);

        public override GalleryMasterType Discriminator => GalleryMasterType.Enhancer;
    }
}
