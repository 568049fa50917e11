/*
 * Holds one boost master record, keyed by its ParameterCode, with its display text, ordering and
 * category. The static constructor registers its six fields with the type repository, and the
 * indexed Get/Set and GetNumber/SetNumber methods read and write those fields by position.
 * SetRepository stores the master repository. AlternationGroup later uses that repository to
 * collect the parameter codes of every boost that shares this record's alternation group. The
 * repository must therefore be set before AlternationGroup is first read whenever
 * AlternationGroupId is non-null.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Serialization;

using WelneLio.Inventories;

using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.DataModels
{
    // WelneLio.Inventories.Identity
    // BoostMaster

    public class BoostMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IIdentifiable, GeneratedCommon.IDependent<MasterRepository>
    {
        #region Fields, properties and indexers

        /// <summary>
        /// This field caches AlternationGroup after the first read. Later changes to
        /// AlternationGroupId or to the repository contents are not picked up.
        /// </summary>
        HashSet<short> _alternationGroup;
        protected MasterRepository _masters;
        public HashSet<short> AlternationGroup { get { return _alternationGroup ?? (_alternationGroup = new HashSet<short>(GetAlternationGroup().Select(x => x.Value))); } }

        /// <summary>
        /// When a group id is present, every boost master in the repository with the same id
        /// contributes its code, including this record if it is stored there. Otherwise only the
        /// record's own code is returned. Example: records with codes 10, 11 and 12 all in group 7
        /// yield {10, 11, 12}. A record with a null group and code 10 yields {10}. Duplicate codes
        /// collapse in the HashSet.
        /// </summary>
        IEnumerable<ParameterCode> GetAlternationGroup()
        {
            if (AlternationGroupId != null)
            {
                // _masters is only set by SetRepository. Reaching this loop before that call
                // throws NullReferenceException.
                foreach (var master in _masters.BoostMasters)
                    if (master.AlternationGroupId == AlternationGroupId)
                        yield return master.ParameterCode;
            }
            else
                yield return ParameterCode;
        }

        public ParameterCode ParameterCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int? Order { get; set; }

        public int? AlternationGroupId { get; set; }

        public int CategoryId { get; set; }

        #endregion

        #region Constructors

        public BoostMaster() { }

        public BoostMaster(
            ParameterCode parameterCode
            , string name
            , string description
            , int? order
            , int? alternationGroupId
            , int categoryId )
        {
            ParameterCode = parameterCode;
            Name = name;
            Description = description;
            Order = order;
            AlternationGroupId = alternationGroupId;
            CategoryId = categoryId;
        }

        #endregion

        #region Type info

        #pragma warning disable 219,162
        static BoostMaster()
        {
            // Field positions 0 to 5 here match the case numbers in every accessor below. The
            // entries flagged true are exactly the indices that GetNumber and SetNumber handle;
            // name and description are flagged false and are skipped there.
            GeneratedCommon.Reflection.TypeRepository.Register( typeof(BoostMaster), new GeneratedCommon.Reflection.ComplexTypeInfo( typeof(BoostMaster), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo( typeof(ParameterCode), "parameter_code", 0, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "name", 1, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "description", 2, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int?), "order", 3, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int?), "alternation_group_id", 4, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "category_id", 5, true ) }, 2114474350, () => new BoostMaster(), null ) );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return ParameterCode;
                case 1: return Name;
                case 2: return Description;
                case 3: return Order;
                case 4: return AlternationGroupId;
                case 5: return CategoryId;
                default: return null;
            }
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                // The parameter code is exposed as a short in numeric form, and SetNumber converts
                // back through short, so both directions use the same width.
                case 0: return (short)ParameterCode;
                case 3: return Order;
                case 4: return AlternationGroupId;
                case 5: return CategoryId;
                default: return default(GeneratedCommon.Serialization.Number); 
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: ParameterCode = (ParameterCode)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: Order = (int?)value; break;
                case 4: AlternationGroupId = (int?)value; break;
                // Unboxing a null or non-int value into CategoryId throws, whereas Order and
                // AlternationGroupId accept null because they are nullable.
                case 5: CategoryId = (int)value; break;
                default: break;
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, GeneratedCommon.Serialization.Number value )
        {
            switch ( index )
            {
                case 0: ParameterCode = (ParameterCode)(short)value; break;
                case 3: Order = (int?)value; break;
                case 4: AlternationGroupId = (int?)value; break;
                case 5: CategoryId = (int)value; break;
                default: break;
            }
        }

        /// <summary>
        /// The identity is derived from the parameter code, so two records with the same code share
        /// one Id.
        /// </summary>
        Identity IIdentifiable.Id { get { return ParameterCode.Value.ToIdentity(); } }

        MasterRepository MasterRepository { get { return _masters; } }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
        }

        #pragma warning restore 219,162
        #endregion

        /// <summary>
        /// What the boost acts on: its parameter code.
        /// </summary>
        public ParameterCode EffectType => ParameterCode;
    }
}

#pragma warning restore 1591
