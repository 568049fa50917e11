/*
 * Holds a resource value and a flag marking it negative, both fixed after construction; the flag
 * defaults to false.
 */
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio
{
	public class ResourceContentModel
	{
		public ResourceContentModel(ParameterIndexedValue resource, bool isNegative = false)
		{
			Resource = resource;
			IsNegative = isNegative;
		}

		public ParameterIndexedValue Resource { get; private set; }

		public bool IsNegative { get; private set; }
	}
}
