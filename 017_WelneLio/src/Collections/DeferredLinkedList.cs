/*
 * Keeps three singly linked chains behind sentinel heads: the live items, the outgoing items and
 * the incoming items. Add stages nodes as incoming; Remove, Move and Clear unlink nodes from the
 * items into the outgoing chain. Flush then discards the outgoing nodes and splices the incoming
 * ones in front of the items, so changes reach Items and Count only at that point. Between
 * flushes, callers can read what left and what arrived through Outgoings and Incomings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelneLio.Collections {
	/// <summary>
	/// A singly linked list unsafe for concurrent access.
	/// </summary>
	public class DeferredLinkedList<T> where T : class {
		/// <summary>
		/// Each head is a sentinel whose Item is null; real nodes start at its Next.
		/// </summary>
		private Node<T> _items = new Node<T>();
		private Node<T> _outgoings = new Node<T>();
		private Node<T> _incomings = new Node<T>();

		public IEnumerable<T> Items { get { return _items.Items(); } }
		public int Count { get; private set; }
		public Iterator<T> First { get { return _items.First(); } }

		public IEnumerable<T> Outgoings { get { return _outgoings.Items(); } }
		public int OutgoingCount { get; private set; }

		public IEnumerable<T> Incomings { get { return _incomings.Items(); } }
		public int IncomingCount { get; private set; }



		/// <summary>
		/// The node's Next link is overwritten, so a node that is still linked into another chain
		/// would cut that chain.
		/// </summary>
		public void Add(INode<T> node) {
			_incomings.Add(node);
			IncomingCount++;
		}

		/// <summary>
		/// Returns an iterator on the predecessor, whose Current is already the element after the
		/// removed one; a loop continues with the returned value and must not call Next as well.
		/// </summary>
		public Iterator<T> Remove(Iterator<T> it) {
			var node = it.Current;
			it = _items.Remove(it);
			_outgoings.Add(node);
			OutgoingCount++;
			Count--;
			return it;
		}

		/// <summary>
		/// Matches the first node by reference and returns null when nothing matches.
		/// </summary>
		public T Remove(T item) {
			var node = _items.Remove(item);
			if (node != null) {
				_outgoings.Add(node);
				OutgoingCount++;
				Count--;
				return node.Item;
			} else return default(T);
		}

		public T Remove(Func<T, bool> predicate) {
			var node = _items.Remove(predicate);
			if (node == null) return default(T);
			_outgoings.Add(node);
			OutgoingCount++;
			Count--;
			return node.Item;
		}

		/// <summary>
		/// The target gets the original node and this list's outgoing chain gets a copy, because a
		/// node has a single Next link and cannot sit in two chains.
		/// </summary>
		public Iterator<T> Move(Iterator<T> it, DeferredLinkedList<T> to) {
			var node = it.Current;
			it = _items.Remove(it);
			_outgoings.Add(Node.Create(node));
			OutgoingCount++;
			Count--;

			to.Add(node);
			return it;
		}

		/// <summary>
		/// Splices the whole item chain in front of the outgoing nodes at once; finding the tail
		/// costs one pass over the items.
		/// </summary>
		public void Clear() {
			if (_items.Next != null) {
				var node = _items.Next;
				while (node.Next != null) node = node.Next;
				node.Next = _outgoings.Next;
				_outgoings.Next = _items.Next;
				_items.Next = null;
			}
			OutgoingCount += Count;
			Count = 0;
		}

		/// <summary>
		/// Drops the outgoing nodes, then prepends the incoming chain. Example: with items A,B,
		/// Add(C) then Add(D) stages D,C, and after Flush the items are D,C,A,B with Count 4.
		/// </summary>
		public void Flush() {
			_outgoings.ClearAll();
			OutgoingCount = 0;

			if (_incomings.Next != null) {
				var last = _incomings.Next;
				while (last.Next != null) last = last.Next;
				last.Next = _items.Next;
				_items.Next = _incomings.Next;
				_incomings.Next = null;

				Count += IncomingCount;
				IncomingCount = 0;
			}
		}

		public bool IsDirty {
			get {
				return OutgoingCount != 0 || IncomingCount != 0;
			}
		}
	}

	public static class LinkedList {
		public static IEnumerable<T> Items<T>(this INode<T> head) where T : class {
			for (var node = head.Next; node != null; node = node.Next) {
				yield return node.Item;
			}
		}

		public static bool Any<T>(this INode<T> head) where T : class {
			return head.Next != null;
		}

		public static Iterator<T> First<T>(this INode<T> head) where T : class {
			return new Iterator<T>(head);
		}

		public static void Add<T>(this INode<T> head, INode<T> node) where T : class {
			node.Next = head.Next;
			head.Next = node;
		}

		/// <summary>
		/// Previous is relinked past Current, and the removed node's Next is cleared so it can be
		/// added to another chain.
		/// </summary>
		public static Iterator<T> Remove<T>(this Iterator<T> it) where T : class {
			it.Previous.Next = it.Current.Next;
			it.Current.Next = null;
			return new Iterator<T>(it.Previous);
		}

		public static Iterator<T> Remove<T>(this INode<T> head, Iterator<T> it) where T : class {
			return it.Remove();
		}

		public static INode<T> Remove<T>(this INode<T> head, T item) where T : class {
			return head.Remove(x => x == item);
		}

		/// <summary>
		/// Linear scan that keeps the predecessor so it can unlink the first match.
		/// </summary>
		public static INode<T> Remove<T>(this INode<T> head, Func<T, bool> predicate) where T : class {
			var previous = head;
			var node = head.Next;
			while (node != null && !predicate(node.Item)) {
				previous = node;
				node = node.Next;
			}
			if (node == null) return null;
			previous.Next = node.Next;
			node.Next = null;
			return node;
		}

		/// <summary>
		/// Detaches only the head; unlike ClearAll, it leaves the links between the nodes in place.
		/// </summary>
		public static void Clear<T>(this INode<T> head) where T : class {
			head.Next = null;
		}

		public static void ClearAll<T>(this INode<T> head) where T : class {
			while (head.Next != null) {
				var node = head.Next;
				head.Next = null;
				head = node;
			}
		}
	}

	public class Node<T> : INode<T> where T : class {
		public T Item { get; }
		public INode<T> Next { get; set; }
		public Node(T item = null, INode<T> next = null) {
			Item = item;
			Next = next;
		}
	}

	public static class Node {
		public static INode<T> Create<T>(T item) where T : class {
			return new Node<T>(item, null);
		}
		/// <summary>
		/// Copies only the item, giving a new node with no link.
		/// </summary>
		public static INode<T> Create<T>(this INode<T> node) where T : class {
			return new Node<T>(node.Item, null);
		}
	}
}
