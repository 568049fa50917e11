/*
 * Describes a DramaFocus variant that pairs the inherited Offset with a UIName string, registered
 * with TypeRepository as a merged child type under discriminator 1. The static constructor
 * declares fields 0 and 1 with their stored names, and the explicit IRecordAccessor members get
 * and set the same fields by those indices.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaFocusUI : DramaFocus, IRecordAccessor
	{
		public override DramaFocusType Discriminator => DramaFocusType.UI;

		// field index: 1
		public string UIName { get; set; }


		public DramaFocusUI() {}

		public DramaFocusUI(Position offset, string uIName)
		{
			if (offset != null)
				Offset = offset.DeepClone();

			this.UIName = uIName;
		}

		/// <summary>
		/// The copy goes through the main constructor, so the source's Offset is cloned rather than
		/// shared.
		/// </summary>
		public DramaFocusUI(DramaFocusUI x) : this(x.Offset, x.UIName) { }

		static DramaFocusUI()
		{
			TypeRepository.Register(typeof(DramaFocusUI), new MergedChildTypeInfo(
				typeof(DramaFocusUI),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(Position), "offset",  0),
		            new RecordFieldInfo(typeof(string), "u_i_name",  1),
				},
				1389491307, // id of Belsavio.DataModels.DramaFocusUI
				New, // function which returns new instance
				1)  // discriminator enum value
			);
		}

		static DramaFocusUI New() => new DramaFocusUI();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Offset;
				case 1: return UIName;
			}
			// Indices other than 0 and 1 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Offset = (Position)value; break;
				// Any index other than 0 or 1 is silently ignored, and a null value is accepted
				// because UIName is a string.
				case 1: UIName = (string)value; break;
			}
		}
	}
}
