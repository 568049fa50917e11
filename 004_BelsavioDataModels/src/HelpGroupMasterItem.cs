/*
 * Holds a titled entry with a list of integer ids, registered as title and master_ids so it can be
 * built through New and filled by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class HelpGroupMasterItem : IRecordAccessor
	{
		static HelpGroupMasterItem()
		{
			TypeRepository.Register(typeof(HelpGroupMasterItem), new ComplexTypeInfo(typeof(HelpGroupMasterItem), new RecordFieldInfo[]{new RecordFieldInfo(typeof(string), "title", 0), new RecordFieldInfo(typeof(int[]), "master_ids", 1)}, 1108149645, New, null));
		}
		static object New()
		{
			return new HelpGroupMasterItem();
		}
		
		
		public string Title { get; set; }

		public int[] MasterIds { get; set; }
		
 
		public HelpGroupMasterItem(){}
		public HelpGroupMasterItem(string title, IEnumerable<int> masterIds)
		{
			Title = title;
			// ToArray copies the ids into a new array, so edits to the source after construction
			// do not show here.
			if(masterIds != null) MasterIds = masterIds.ToArray();
		}
		public HelpGroupMasterItem(HelpGroupMasterItem x) : this(x.Title, x.MasterIds) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Title;
				case 1: return this.MasterIds;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Title = (string)value;
				break;
				// The given array is stored as it is, so the caller and this item share it.
				case 1: MasterIds = (int[])value;
				break;
			}
		}
	}
}
