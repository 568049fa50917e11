/*
 * Holds a hint with an order, a probability and a list of drama ids. The order value also serves
 * as its identity, and DramaMasters turns the ids into drama records through the repository stored
 * by SetRepository, which must run first.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class HintMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		static HintMaster()
		{
			TypeRepository.Register(typeof(HintMaster), new ComplexTypeInfo(typeof(HintMaster), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "order", 0), new RecordFieldInfo(typeof(int), "probability", 1), new RecordFieldInfo(typeof(int[]), "drama_ids", 2)}, 1018361096, New, null));
		}
		static object New()
		{
			return new HintMaster();
		}
		
		protected MasterRepository _masters; 
		
		public int Order { get; set; }

		public int Probability { get; set; }

		public int[] DramaIds { get; set; }
		
 
		public HintMaster(){}
		public HintMaster(int order, int probability, IEnumerable<int> dramaIds)
		{
			Order = order;
			Probability = probability;
			if(dramaIds != null) DramaIds = dramaIds.ToArray();
		}
		public HintMaster(HintMaster x) : this(x.Order, x.Probability, x.DramaIds) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Order;
				case 1: return this.Probability;
				case 2: return this.DramaIds;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Order = (int)value;
				break;
				case 1: Probability = (int)value;
				break;
				case 2: DramaIds = (int[])value;
				break;
			}
		}
		
		/// <summary>
		/// Only stores the repository, since this record has no nested records to forward it to.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}
		
		/// <summary>
		/// Select is deferred, so each enumeration repeats the GetDrama lookups, one per id; for
		/// DramaIds {3, 3} it looks up drama 3 twice. A null DramaIds makes Select throw
		/// ArgumentNullException.
		/// </summary>
		public IEnumerable<Belsavio.DataModels.DramaMaster> DramaMasters { get { return DramaIds.Select(x => _masters.GetDrama(x)); } }
		
 

		Identity IIdentifiable.Id
		{
			get { return this.Order; }
		}
	}
}
