/*
 * Cursor that keeps the node before Current so removal can relink around it; past the end Current
 * is null and IsValid is false.
 */
namespace WelneLio.Collections {
	public class Iterator<T> where T : class {
		internal readonly INode<T> Previous;
		public readonly INode<T> Current;
		public T CurrentItem => Current.Item;

		internal Iterator(INode<T> previous) {
			Previous = previous;
			Current = previous.Next;
		}

		public bool IsValid => Current != null;
		public Iterator<T> Next() => new Iterator<T>(Current);
	}
}
