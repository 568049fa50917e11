/*
 * Holds a help group with an id, a title and an array of HelpGroupMasterItem entries, registered
 * under the wire names id, title and items. Its numeric id also serves as its identity through
 * IIdentifiable.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class HelpGroupMaster : IRecordAccessor, IIdentifiable
	{
		static HelpGroupMaster()
		{
			TypeRepository.Register(typeof(HelpGroupMaster), new ComplexTypeInfo(typeof(HelpGroupMaster), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(string), "title", 1), new RecordFieldInfo(typeof(Belsavio.DataModels.HelpGroupMasterItem[]), "items", 2)}, 428488553, New, null));
		}
		static object New()
		{
			return new HelpGroupMaster();
		}
		
		
		public int Id { get; set; }

		public string Title { get; set; }

		public Belsavio.DataModels.HelpGroupMasterItem[] Items { get; set; }
		
 
		public HelpGroupMaster(){}
		public HelpGroupMaster(int id, string title, IEnumerable<Belsavio.DataModels.HelpGroupMasterItem> items)
		{
			Id = id;
			Title = title;
			// Each item is passed through DeepClone into a new array; a null sequence leaves Items
			// null.
			if(items != null) Items = items.Select(a => a.DeepClone()).ToArray();
		}
		public HelpGroupMaster(HelpGroupMaster x) : this(x.Id, x.Title, x.Items) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Id;
				case 1: return this.Title;
				case 2: return this.Items;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Id = (int)value;
				break;
				case 1: Title = (string)value;
				break;
				// Unlike the constructor, Set keeps the given array without cloning its items.
				case 2: Items = (Belsavio.DataModels.HelpGroupMasterItem[])value;
				break;
			}
		}
		
 

		/// <summary>
		/// This relies on an implicit conversion from int to Identity.
		/// </summary>
		Identity IIdentifiable.Id
		{
			get { return this.Id; }
		}
	}
}
