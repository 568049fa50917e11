/*
 * Wraps an array of QuestMaster records under the single wire field masters. It implements two
 * dependency interfaces, and each SetRepository call stores its repository and passes it on to the
 * Masters array, so both the master and the sync repository are handed on once both calls have
 * been made.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class GetQuestMastersResponse : IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		static GetQuestMastersResponse()
		{
			TypeRepository.Register(typeof(GetQuestMastersResponse), new ComplexTypeInfo(typeof(GetQuestMastersResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(Belsavio.DataModels.QuestMaster[]), "masters", 0)}, -2115151245, New, null));
		}
		static object New()
		{
			return new GetQuestMastersResponse();
		}
		
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		
		public Belsavio.DataModels.QuestMaster[] Masters { get; set; }
		
 
		public GetQuestMastersResponse(){}
		public GetQuestMastersResponse(IEnumerable<Belsavio.DataModels.QuestMaster> masters)
		{
			// Each QuestMaster is passed through DeepClone before being stored in a new array; a
			// null sequence leaves Masters null.
			if(masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
		}
		public GetQuestMastersResponse(GetQuestMastersResponse x) : this(x.Masters) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Masters;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Masters = (Belsavio.DataModels.QuestMaster[])value;
				break;
			}
		}
		
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// Forwarding is skipped when Masters is null, so a repository set before Masters is
			// assigned is not passed on to records assigned later.
			if (Masters != null) Masters.SetRepository(repository);
		}
		
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (Masters != null) Masters.SetRepository(repository);
		}
	}
}
