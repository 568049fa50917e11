/*
 * Request holding one GetMastersOption for fetching building masters, exposed to the record layer
 * by index. The static constructor registers option at 0, the only index that Get and Set handle.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetBuildingMastersRequest : IRecordAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetBuildingMastersRequest()
		{
		}

		/// <summary>
		/// A null option leaves Option null; otherwise its DeepClone result is stored.
		/// </summary>
		public GetBuildingMastersRequest(GetMastersOption option)
		{
			if (option != null)
				Option = option.DeepClone();
		}

		public GetBuildingMastersRequest(GetBuildingMastersRequest x)
			: this(x.Option)
		{
		}

		static GetBuildingMastersRequest()
		{
			TypeRepository.Register(
				typeof(GetBuildingMastersRequest),
				new ComplexTypeInfo(
					typeof(GetBuildingMastersRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
					},
					-814788498,
					New));        
		}

		static GetBuildingMastersRequest New()
		{
			return new GetBuildingMastersRequest();
		}

		/// <summary>
		/// Any index but 0 yields null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Option;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Option = (GetMastersOption)value; break;
			}
		}
	}
}
