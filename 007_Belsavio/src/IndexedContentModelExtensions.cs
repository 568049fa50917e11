/*
 * Turns a sequence into an array, setting each element's Index to its zero-based position.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio
{
	public static class IndexedContentModelExtensions
	{
		public static T[] ToIndexedArray<T>(this IEnumerable<T> source)
			where T : IIndexedContentModel
		{
			return source.Select((x, i) => { x.Index = i; return x; }).ToArray();
		}
	}
}
