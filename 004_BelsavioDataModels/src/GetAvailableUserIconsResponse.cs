/*
 * Record-layer response holding the Icon array offered as user icons. Field index 0 is registered
 * in the static constructor and used by Get and Set. The type has the same shape as the alliance
 * icon response but registers under its own number.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetAvailableUserIconsResponse : IRecordAccessor
	{
		public Icon[] Icons { get; set; }

		public GetAvailableUserIconsResponse()
		{
		}

		/// <summary>
		/// Each icon passes through DeepClone into a fresh array; null input leaves Icons null.
		/// </summary>
		public GetAvailableUserIconsResponse(IEnumerable<Icon> icons)
		{
			if (icons != null)
				Icons = icons.Select(a => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Reuses the cloning constructor; a null x throws NullReferenceException.
		/// </summary>
		public GetAvailableUserIconsResponse(GetAvailableUserIconsResponse x)
			: this(x.Icons)
		{
		}

		static GetAvailableUserIconsResponse()
		{
			TypeRepository.Register(
				typeof(GetAvailableUserIconsResponse),
				new ComplexTypeInfo(
					typeof(GetAvailableUserIconsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(Icon[]), "icons", 0),
					},
					-1481908687,
					New));        
		}

		static GetAvailableUserIconsResponse New()
		{
			return new GetAvailableUserIconsResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Icons;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Icons = (Icon[])value; break;
			}
		}
	}
}
