/*
 * Stores MonoBehaviour views in index order as an IItemsHolder. Removing a view or disposing the
 * holder destroys the GameObjects, while Insert only records a view that is already built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UIData
{
	public class ItemsHolder<TItemView> : IItemsHolder<TItemView>, IEnumerable<TItemView>, IDisposable where TItemView : MonoBehaviour
	{
		private readonly List<TItemView> _list = new List<TItemView>();
		
		public int Count
		{
			get { return _list.Count; }
		}

		public void Insert(TItemView itemContainer, int index)
		{
			_list.Insert(index, itemContainer);
		}

		public void RemoveAt(int index)
		{
			// The view is read before it leaves the list so its GameObject can still be destroyed.
			var element = this[index];
			_list.RemoveAt(index);
			UnityEngine.Object.Destroy(element.gameObject);
		}

		public void Dispose()
		{
			foreach(var element in _list)
			{
				UnityEngine.Object.Destroy(element.gameObject);
			}
			_list.Clear();
		}

		public TItemView this[int index]
		{
			get { return _list[index]; }
		}

		public IEnumerator<TItemView> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
