namespace WelneLio.Collections {
	using System.Collections.Generic;
	using System.Linq;

	public static class CollectionExtensions {

		public static void Reset<T>(this ICollection<T> list, IEnumerable<T> newList) {
			// Clearing happens before newList is read, so if newList is a view over this same
			// collection it is already empty when enumerated and nothing is added back.
			list.Clear();
			list.AddRange(newList);
		}

		public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> newItems) {
			// List<T>.AddRange can grow capacity once for ICollection input instead of per item.
			var asList = list as List<T>;
			if (asList != null) {
				asList.AddRange(newItems);
			}
			else {
				foreach (var item in newItems)
					list.Add(item);
			}
		}

        /// <summary>
        /// Converts the items to an array, passing <c>null</c> through.
        /// </summary>
        /// <returns><c>null</c>, if items is null, items.ToArray() otherwise.</returns>
        public static T[] ToArrayOrDefault<T>(IEnumerable<T> items) {
            if (items == null)
                return null;

            return items.ToArray();
        }
	}
}
