/*
 * Pairs a UserOutline with a long Power value and exposes both to the GeneratedCommon record layer
 * by index: outline is 0 and power is 1, in the order the static constructor registers them. The
 * record layer creates empty instances through New and fills them with Set. The constructors and
 * SetRepository pass work on to the held outline. Repositories received through either IDependent
 * interface are stored in the protected fields and forwarded to Outline, but only to the outline
 * present at that moment.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class UserOutlineForWorldSearch : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public UserOutline Outline { get; set; }
        public long Power { get; set; }

        public UserOutlineForWorldSearch()
        {}

        public UserOutlineForWorldSearch(UserOutline outline, long power)
        {
            // A null outline leaves Outline null; otherwise the property holds what DeepClone
            // returns. The copy constructor below goes through this line, so it calls DeepClone
            // too.
            if (outline != null) this.Outline = outline.DeepClone();
            Power = power;
        }
        public UserOutlineForWorldSearch(UserOutlineForWorldSearch x) : this(x.Outline, x.Power) {}

        static UserOutlineForWorldSearch()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.UserOutlineForWorldSearch), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.UserOutlineForWorldSearch), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.UserOutline), "outline", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "power", 1)}, -1227262337, new Func<object>(New), null));
        }

        static object New() => new UserOutlineForWorldSearch();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Outline;
                case 1: return Power;
            }

            // Any index other than 0 or 1 returns null, the same value an unset Outline gives.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                case 0: Outline = (global::Belsavio.DataModels.UserOutline)value; break;
                case 1: Power = (long)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // An Outline assigned after this call, through the property or Set, does not receive
            // the repository, so call SetRepository once Outline is filled.
            if (this.Outline != null) this.Outline.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Outline != null) this.Outline.SetRepository(repository);
        }
    }

}
