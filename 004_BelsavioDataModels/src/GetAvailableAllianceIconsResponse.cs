/*
 * Carries a set of Icon values, listed as available alliance icons, through the GeneratedCommon
 * record layer. The static constructor registers a single field at index 0, and Get and Set map
 * that index to Icons, so the registration and the switches must stay aligned.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetAvailableAllianceIconsResponse : IRecordAccessor
	{
		public Icon[] Icons { get; set; }

		public GetAvailableAllianceIconsResponse()
		{
		}

		/// <summary>
		/// Non-null input is run through DeepClone into a new array; null leaves Icons null.
		/// </summary>
		public GetAvailableAllianceIconsResponse(IEnumerable<Icon> icons)
		{
			if (icons != null)
				Icons = icons.Select(a => a.DeepClone()).ToArray();
		}

		public GetAvailableAllianceIconsResponse(GetAvailableAllianceIconsResponse x)
			: this(x.Icons)
		{
		}

		static GetAvailableAllianceIconsResponse()
		{
			TypeRepository.Register(
				typeof(GetAvailableAllianceIconsResponse),
				new ComplexTypeInfo(
					typeof(GetAvailableAllianceIconsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(Icon[]), "icons", 0),
					},
					-814549776,
					New));        
		}

		static GetAvailableAllianceIconsResponse New()
		{
			return new GetAvailableAllianceIconsResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Icons;
			}
			return null;
		}

		/// <summary>
		/// Indices other than 0 are ignored, and a value of another type throws
		/// InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Icons = (Icon[])value; break;
			}
		}
	}
}
