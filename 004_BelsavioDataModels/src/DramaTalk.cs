/*
 * Describes one talk segment in a drama: a main alignment, further alignments, a name and an
 * ordered list of DramaMessage lines. It is registered with TypeRepository as a complex type, and
 * IRecordAccessor reads and writes the four fields by indices 0 to 3.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class DramaTalk : IRecordAccessor
	{
		// field index: 0
		public DramaAlignment Alignment { get; set; }

		// field index: 1
		public DramaAlignment[] OtherAlignments { get; set; }

		// field index: 2
		public string Name { get; set; }

		// field index: 3
		public DramaMessage[] Messages { get; set; }


		public DramaTalk() {}

		/// <summary>
		/// The constructor treats its two collections differently: OtherAlignments is copied into a
		/// new array without calling DeepClone on its elements, while each DramaMessage is passed
		/// through DeepClone.
		/// </summary>
		public DramaTalk(DramaAlignment alignment, IEnumerable<DramaAlignment> otherAlignments, string name, IEnumerable<DramaMessage> messages)
		{
			Alignment = alignment;
			// Null collections leave the matching property null rather than empty.
			if (otherAlignments != null)
				OtherAlignments = otherAlignments.ToArray();
			Name = name;
			if (messages != null)
				Messages = messages.Select((a) => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Routing the copy through the main constructor gives the copy its own arrays and cloned
		/// messages.
		/// </summary>
		public DramaTalk(DramaTalk x) : this(x.Alignment, x.OtherAlignments, x.Name, x.Messages) {}

		static DramaTalk()
		{
			TypeRepository.Register(typeof(DramaTalk), new ComplexTypeInfo(
				typeof(DramaTalk),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(DramaAlignment), "alignment",  0),
		            new RecordFieldInfo(typeof(DramaAlignment[]), "other_alignments",  1),
		            new RecordFieldInfo(typeof(string), "name",  2),
		            new RecordFieldInfo(typeof(DramaMessage[]), "messages",  3),
				},
				-1420612394, // id of Belsavio.DataModels.DramaTalk
				New) // function which returns new instance
			);
		}

		static DramaTalk New() => new DramaTalk();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Alignment;
				case 1: return OtherAlignments;
				case 2: return Name;
				case 3: return Messages;
			}
			// Indices outside 0 to 3 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Alignment = (DramaAlignment)value; break;
				// The array from value is stored as is, with no copy, unlike the constructor.
				case 1: OtherAlignments = (DramaAlignment[])value; break;
				case 2: Name = (string)value; break;
				case 3: Messages = (DramaMessage[])value; break;
			}
		}
	}
}
