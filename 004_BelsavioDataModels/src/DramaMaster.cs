/*
 * Holds an identified, titled set of Drama entries, registered as a complex type and exposed by
 * index through IRecordAccessor. After loading, SetRepository hands the MasterRepository to the
 * master and then to its Dramas array, so each nested Drama receives the same repository.
 * IIdentifiable exposes Id as an Identity key.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class DramaMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		/// <summary>
		/// Set only by SetRepository; stays null until that call.
		/// </summary>
		protected MasterRepository _masters;

		// field index: 0
		public int Id { get; set; }

		// field index: 1
		public string Title { get; set; }

		// field index: 2
		public Drama[] Dramas { get; set; }


		public DramaMaster() {}

		public DramaMaster(int id, string title, IEnumerable<Drama> dramas)
		{
			Id = id;
			Title = title;
			// Passing null dramas leaves Dramas null instead of an empty array; otherwise each
			// element is passed through DeepClone and the results are collected into a new array.
			if (dramas != null)
				Dramas = dramas.Select((a) => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Because it reuses the main constructor, the copy gets its own freshly cloned Dramas
		/// array.
		/// </summary>
		public DramaMaster(DramaMaster x) : this(x.Id, x.Title, x.Dramas) {}

		static DramaMaster()
		{
			TypeRepository.Register(typeof(DramaMaster), new ComplexTypeInfo(
				typeof(DramaMaster),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(int), "id",  0),
		            new RecordFieldInfo(typeof(string), "title",  1),
		            new RecordFieldInfo(typeof(Drama[]), "dramas",  2),
				},
				-684164836, // id of Belsavio.DataModels.DramaMaster
				New) // function which returns new instance
			);
		}

		static DramaMaster New() => new DramaMaster();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Title;
				case 2: return Dramas;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Title = (string)value; break;
				case 2: Dramas = (Drama[])value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// With no Dramas loaded, only this object's own repository reference is set.
			if (Dramas != null)
				Dramas.SetRepository(repository);
		}

		/// <summary>
		/// Converts the int Id to Identity for lookup by IIdentifiable.
		/// </summary>
		Identity IIdentifiable.Id => Id;
	}
}
