/*
 * Master data for one boost, keyed by its ParameterCode, with a name, description, optional order,
 * optional alternation group and category. The repository is injected through
 * IDependent.SetRepository. It is needed when AlternationGroup is first read and
 * AlternationGroupId is set, because the group is found by scanning every boost master in the
 * repository. Fields are registered by index with TypeRepository, so generic record code can build
 * and fill instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using OC.Collections.Repository;
using OC.Collections;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BoostMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Built once on first read and never rebuilt, so boost masters added to the repository
        /// later are not picked up.
        /// </summary>
        HashSet<short> _alternationGroup;
        public HashSet<short> AlternationGroup
        {
            // Stores each code as its short Value; the HashSet removes duplicates when several
            // masters share one code.
            get { return _alternationGroup ?? (_alternationGroup = new HashSet<short>(GetAlternationGroup().Select(x => x.Value))); }
        }
        protected MasterRepository _masters;

        /// <summary>
        /// With no group id, only this boost's own code is yielded. Otherwise every master with the
        /// same group id is yielded, including this one if it is in the repository. For example,
        /// masters A and B with group 3 both give {A, B}. The scan is deferred, so a missing
        /// repository only fails when enumerated.
        /// </summary>
        IEnumerable<ParameterCode> GetAlternationGroup()
        {
            if (AlternationGroupId != null)
            {
                foreach (var i in _masters.BoostMasters)
                    if (i.AlternationGroupId == AlternationGroupId)
                        yield return i.ParameterCode;
            }
            else yield return ParameterCode;
        }

        public ParameterCode ParameterCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int? Order { get; set; }

        public int? AlternationGroupId { get; set; }

        public int CategoryId { get; set; }

        public BoostMaster()
        {
        }

        public BoostMaster(ParameterCode parameterCode, string name, string description, int? order, int? alternationGroupId, int categoryId)
        {
            ParameterCode = parameterCode;
            Name = name;
            Description = description;
            Order = order;
            AlternationGroupId = alternationGroupId;
            CategoryId = categoryId;
        }

        public BoostMaster(BoostMaster x)
            : this(x.ParameterCode, x.Name, x.Description, x.Order, x.AlternationGroupId, x.CategoryId)
        {
        }

        /// <summary>
        /// Registers six fields in index order; the indices must match the Get and Set switch
        /// cases.
        /// </summary>
        static BoostMaster()
        {
            TypeRepository.Register(typeof(BoostMaster), new ComplexTypeInfo(typeof(BoostMaster), new[]
            {
                new RecordFieldInfo(typeof(ParameterCode), "parameter_code", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(int?), "order", 3),
                new RecordFieldInfo(typeof(int?), "alternation_group_id", 4),
                new RecordFieldInfo(typeof(int), "category_id", 5),
            }, -74517894, New, (Func<object, IRecordAccessor>)null));
        }

        static BoostMaster New()
        {
            return new BoostMaster();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ParameterCode;
                case 1: return Name;
                case 2: return Description;
                case 3: return Order;
                case 4: return AlternationGroupId;
                case 5: return CategoryId;
                // Indices outside 0 to 5 give null.
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. A null value throws on the non-nullable casts, such as
        /// index 0 or 5, but is accepted for Order and AlternationGroupId.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ParameterCode = (ParameterCode)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: Order = (int?)value; break;
                case 4: AlternationGroupId = (int?)value; break;
                case 5: CategoryId = (int)value; break;
            }
        }

		/// <summary>
		/// Supplies the repository that GetAlternationGroup scans.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; }

        Identity IIdentifiable.Id
        {
            // The identity comes from ParameterCode alone, so two masters with the same code have
            // the same identity.
            get { return new Identity(ParameterCode); }
        }
    }
}
