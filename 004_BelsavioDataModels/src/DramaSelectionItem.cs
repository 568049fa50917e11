/*
 * Pairs a display Name with a DestinationLabel as a plain two-string record. It is registered with
 * TypeRepository as a complex type, and IRecordAccessor reads and writes the two strings by
 * indices 0 and 1.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaSelectionItem : IRecordAccessor
	{
		// field index: 0
		public string Name { get; set; }

		// field index: 1
		public string DestinationLabel { get; set; }


		public DramaSelectionItem() {}

		/// <summary>
		/// Both strings are stored as passed, including null.
		/// </summary>
		public DramaSelectionItem(string name, string destinationLabel)
		{
			this.Name = name;
			this.DestinationLabel = destinationLabel;
		}

		/// <summary>
		/// The copy shares the same string references, since strings cannot be changed in place.
		/// </summary>
		public DramaSelectionItem(DramaSelectionItem x) : this(x.Name, x.DestinationLabel) {}

		static DramaSelectionItem()
		{
			TypeRepository.Register(typeof(DramaSelectionItem), new ComplexTypeInfo(
				typeof(DramaSelectionItem),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(string), "name",  0),
		            new RecordFieldInfo(typeof(string), "destination_label",  1),
				},
				623368019, // id of Belsavio.DataModels.DramaSelectionItem
				New) // function which returns new instance
			);
		}

		static DramaSelectionItem New() => new DramaSelectionItem();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Name;
				case 1: return DestinationLabel;
			}
			// Indices outside 0 to 1 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Name = (string)value; break;
				// A null value is allowed for either field; an unknown index leaves the object
				// unchanged.
				case 1: DestinationLabel = (string)value; break;
			}
		}
	}
}
