/*
 * Describes one entry inside a help group: a title and a list of master ids, exposed by field
 * index for serialization. Once a master repository has been injected, the HelpMaster property
 * turns those ids into help master records by looking each one up in that repository.
 * SetRepository must therefore run before HelpMaster is enumerated.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class HelpGroupMasterItem : IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor
    {
        public string Title { get; set; }
        public int[] MasterIds { get; set; }
        
        public HelpGroupMasterItem()
        {
        }
        
        public HelpGroupMasterItem(
            string title,
            int[] masterIds)
        {
            Title = title;
            MasterIds = masterIds;
        }
        
        static HelpGroupMasterItem()
        {
            TypeRepository.Register(typeof(HelpGroupMasterItem), new ComplexTypeInfo(typeof(HelpGroupMasterItem), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "title", 0, false),
                new RecordFieldInfo(typeof(int[]), "master_ids", 1, false),
            }, 1565841290, () => new HelpGroupMasterItem(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Title;
                case 1: return MasterIds;
            }
            return null;
        }
        
        /// <summary>
        /// Neither field is numeric, so every index returns default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            }
            return default;
        }
        
        /// <summary>
        /// Accepts null for both fields. A value of the wrong type throws InvalidCastException, and
        /// unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Title = (string)value; break;
                case 1: MasterIds = (int[])value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            }
        }
        
        protected MasterRepository _masters;
        
        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }
        
        /// <summary>
        /// Only stores the repository; nothing is passed further down, because the ids are resolved
        /// later by HelpMaster.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        
        /// <summary>
        /// Looks up each id, in order, with GetHelp on the stored repository. For MasterIds {3, 5},
        /// this calls GetHelp(3) and then GetHelp(5), and a repeated id is looked up twice. Select
        /// defers these calls, so they run again on every enumeration. A null MasterIds throws
        /// ArgumentNullException as soon as the property is read. Enumerating before SetRepository
        /// throws NullReferenceException.
        /// </summary>
        public IEnumerable<HelpMaster> HelpMaster
        {
            get
            {
                return MasterIds.Select(x => MasterRepository.GetHelp(x));
            }
        }
    }
}
