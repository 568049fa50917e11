/*
 * Holds a help entry with an id, a key string, a title and an array of DocumentItem entries,
 * registered under id, key, title and items. The numeric Id serves as its identity, and Key is a
 * separate string field that plays no part in identity.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class HelpMaster : IRecordAccessor, IIdentifiable
	{
		static HelpMaster()
		{
			TypeRepository.Register(typeof(HelpMaster), new ComplexTypeInfo(typeof(HelpMaster), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(string), "key", 1), new RecordFieldInfo(typeof(string), "title", 2), new RecordFieldInfo(typeof(Belsavio.DataModels.DocumentItem[]), "items", 3)}, 677110599, New, null));
		}
		static object New()
		{
			return new HelpMaster();
		}
		
		
		public int Id { get; set; }

		public string Key { get; set; }

		public string Title { get; set; }

		public Belsavio.DataModels.DocumentItem[] Items { get; set; }
		
 
		public HelpMaster(){}
		public HelpMaster(int id, string key, string title, IEnumerable<Belsavio.DataModels.DocumentItem> items)
		{
			Id = id;
			Key = key;
			Title = title;
			// Each DocumentItem goes through DeepClone into a new array; a null items sequence
			// leaves Items null.
			if(items != null) Items = items.Select(a => a.DeepClone()).ToArray();
		}
		public HelpMaster(HelpMaster x) : this(x.Id, x.Key, x.Title, x.Items) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Id;
				case 1: return this.Key;
				case 2: return this.Title;
				case 3: return this.Items;
				default: return null;
			}
		}
		/// <summary>
		/// Index 3 expects a DocumentItem array, and any other type throws InvalidCastException;
		/// unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Id = (int)value;
				break;
				case 1: Key = (string)value;
				break;
				case 2: Title = (string)value;
				break;
				case 3: Items = (Belsavio.DataModels.DocumentItem[])value;
				break;
			}
		}
		
 

		Identity IIdentifiable.Id
		{
			get { return this.Id; }
		}
	}
}
