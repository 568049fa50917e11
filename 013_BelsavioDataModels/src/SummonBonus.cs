/*
 * Holds one summon bonus: a member count and an array of SummonBonusItem entries. Generic record
 * code reaches MemberCount at index 0 by value or as a Number, and reaches Items at index 1 only
 * as an object. After loading, SetRepository must hand in a MasterRepository, which is stored here
 * and then passed on to the item array. This lets each item resolve its own master record.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'SummonBonus'.

namespace Belsavio.DataModels
{
    public class SummonBonus:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
    {
        public int MemberCount { get; set; }        
        public global::Belsavio.DataModels.SummonBonusItem[] Items { get; set; }        
        public SummonBonus() {}
        public SummonBonus(int memberCount, global::Belsavio.DataModels.SummonBonusItem[] items)
        {
            this.MemberCount = memberCount;
            this.Items = items;
        }
        static SummonBonus()
        {
            // Only member_count is flagged true. The items array is flagged false, which matches
            // the absence of an index 1 case in GetNumber and SetNumber.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SummonBonus), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SummonBonus), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "member_count", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SummonBonusItem[]), "items", 1, false) }, 1302273370, () => new Belsavio.DataModels.SummonBonus()));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.MemberCount;
                case 1:
                    return this.Items;
            }
            // This returns null both for an unknown index and for an Items array that was never
            // set.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.MemberCount;
            }
            // Index 1 holds an array with no numeric form, so it gets the default Number just like
            // an out-of-range index.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.MemberCount = (int)value;
                    break;
                case 1:
                    this.Items = (global::Belsavio.DataModels.SummonBonusItem[])value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.MemberCount = (int)value;
                    break;
            }
        }
        /// <summary>
        /// This is null until SetRepository runs; nothing in this file reads it except the private
        /// alias below.
        /// </summary>
        protected Belsavio.DataModels.MasterRepository _masters;
        private Belsavio.DataModels.MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// The repository is stored on the bonus before being passed to the items.
        /// </summary>
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            // This skips a null array. If Items is replaced later through Set(1, ...), the new
            // items only receive a repository once SetRepository is called again.
            if (this.Items != null) this.Items.SetRepository(repository);
        }
	}
}
