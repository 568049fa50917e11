/*
 * Wraps a list with a dictionary that maps the int key from the key selector to the item's
 * position, so an item can be read by key or by index. The index has to follow every change of
 * position: Reset rebuilds it, Add extends it, and RemoveAt shifts every later position down by
 * one. When keys repeat, the later occurrence takes the key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Collections {
	public class IndexedList<TValue> : IEnumerable<TValue> {
		private readonly IList<TValue> _list;
		private readonly Func<TValue, int> _keySelector;
		private readonly Dictionary<int, int> _index = new Dictionary<int, int>();

		public IndexedList(IList<TValue> list, Func<TValue, int> keySelector) {
			_list = list;
			_keySelector = keySelector;
			// Wraps the caller's list itself, so changes made to it through other references are
			// not reflected in the index.
			ResetIndex();
		}

		public IndexedList(IEnumerable<TValue> items, Func<TValue, int> keySelector) {
			_list = new List<TValue>();
			_keySelector = keySelector;
			Reset(items);
		}

		public void Reset(IEnumerable<TValue> items) {
			_list.Reset(items);
			ResetIndex();
		}

		private void ResetIndex() {
			_index.Clear();
			int i = 0;
			foreach(var item in _list) {
				var key = _keySelector(item);
				// Two items with the same key leave the later position in the index; the earlier
				// item stays reachable only by index.
				_index[key] = i;
				i++;
			}
		}

		public TValue this[int key] {
			get {
				// An unknown key throws KeyNotFoundException from the dictionary.
				return _list[_index[key]];
			}
			set {
				_list[_index[key]] = value;
			}
		}

		public TValue GetByKey(int key) {
			return this[key];
		}
		public TValue GetByIndex(int index) {
			return _list[index];
		}

		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public ICollection<int> Keys
		{
			get
			{
				return _index.Keys;
			}
		}

		public ICollection<TValue> Values
		{
			get
			{
				return _list;
			}
		}

		public void Add(TValue item) {
			var key = _keySelector(item);
			Add(key, item);
		}

		/// <summary>
		/// An existing key replaces the value at its current position; a new key appends the value
		/// and maps to the last index.
		/// </summary>
		public void Add(int key, TValue value) {
			int index;
			if (_index.TryGetValue(key, out index)) {
				_list[index] = value;
			} else {
				_list.Add(value);
				_index[key] = _list.Count - 1;
			}
		}

		public void Clear() {
			_list.Clear();
			_index.Clear();
		}

		public bool Contains(TValue item) {
			return _list.Contains(item);
		}

		public bool ContainsKey(int key) {
			return _index.ContainsKey(key);
		}

		public IEnumerator<TValue> GetEnumerator() {
			return _list.GetEnumerator();
		}

		public int IndexOf(int key) {
			return _index[key];
		}

		public bool Remove(int key) {
			int index;
			if (_index.TryGetValue(key, out index)) {
				RemoveAt(key, index);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The key is recomputed from the stored value through the selector.
		/// </summary>
		public void RemoveAt(int index) {
			var value = _list[index];
			var key = _keySelector(value);
			RemoveAt(key, index);
		}

		private void RemoveAt(int key, int index) {
			_list.RemoveAt(index);
			// The keys are copied first because the loop writes into the dictionary. Example:
			// removing index 1 from {10:0, 20:1, 30:2} moves 30 to 1 and 20 to 0; key 20 is then
			// dropped.
			foreach (var k in this.Keys.ToArray()) {
				var i = _index[k];
				if (i >= index) _index[k] = i - 1;
			}
			_index.Remove(key);
		}

		public bool TryGetValue(int key, out TValue value) {
			int index;
			if (_index.TryGetValue(key, out index)) {
				value = _list[index];
				return true;
			} else {
				value = default(TValue);
				return false;
			}
		}

		/// <summary>
		/// Returns default(TValue) for an unknown key instead of throwing.
		/// </summary>
		public TValue GetOrDefault(int key) {
			TValue value;
			return TryGetValue(key, out value) ? value : default(TValue);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return _list.GetEnumerator();
		}
	}
}
