/*
 * Presents a read-only, reversed view of the first TakeCount items of a source sequence, and tells
 * listeners with a Reset notification whenever that view may have changed. Assigning Source,
 * assigning TakeCount, or a change event from a source that raises one all go through
 * OnCollectionChanged. That method recounts the whole source into SourceLength before notifying.
 * Reads are not cached: enumeration, Count and the indexers each re-run Take and Reverse over the
 * source. Every member that would change the list throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace WelneLio
{
	public class ObservableExpansionRangeCollection<T> : IEnumerable<T>, INotifyCollectionChanged, IList, ICollection, IList<T>, ICollection<T>
	{
		public event NotifyCollectionChangedEventHandler CollectionChanged
		{
			add
			{
				_collectionChanged += value;
			}

			remove
			{
				_collectionChanged -= value;
			}
		}

		private event NotifyCollectionChangedEventHandler _collectionChanged;

		private IEnumerable<T> _source;
		public IEnumerable<T> Source
		{
			get
			{
				return _source;
			}
			// The handler moves from the old source to the new one, so only the current source can
			// trigger notifications.
			set
			{
				if (_source != null)
				{
					if (_source is INotifyCollectionChanged incc)
					{
						incc.CollectionChanged -= Source_CollectionChanged;
					}
				}
				_source = value;
				OnCollectionChanged();
				if (_source != null)
				{
					if (_source is INotifyCollectionChanged incc)
					{
						incc.CollectionChanged += Source_CollectionChanged;
					}
				}
			}
		}

		public int SourceLength { get; private set; }
		/// <summary>
		/// With source a, b, c, d and TakeCount 3 this is a, b, c, which GetEnumerator reverses to
		/// c, b, a; TakeCount 0, the default, gives an empty view.
		/// </summary>
		private IEnumerable<T> RangeCollection => Source?.Take(TakeCount) ?? Enumerable.Empty<T>();

		private int _takeCount = 0;
		public int TakeCount
		{
			get
			{
				return _takeCount;
			}
			set
			{
				_takeCount = value;
				OnCollectionChanged();
			}
		}
		public ObservableExpansionRangeCollection()
		{
		}

		public ObservableExpansionRangeCollection(IEnumerable<T> source) : this(source, 0)
		{
		}

		public ObservableExpansionRangeCollection(IEnumerable<T> source, int takeCount)
		{
			Initialize(source, takeCount);
		}
		
		/// <summary>
		/// _takeCount is set through the field so only the Source assignment raises a notification.
		/// </summary>
		private void Initialize(IEnumerable<T> source, int takeCount)
		{
			_takeCount = takeCount;
			Source = source;
		}

		private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnCollectionChanged();
		}

		private void OnCollectionChanged()
		{
			// Counts the full source, not just the taken part, and enumerates it each time.
			SourceLength = Source?.Count() ?? 0;
			if (_collectionChanged != null)
			{
				var changed = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
				_collectionChanged(this, changed);
			}
		}

		#region IEnumerable<T>
		public IEnumerator<T> GetEnumerator() => RangeCollection.Reverse().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		#endregion


		#region IList
		public bool IsReadOnly => true;

		public bool IsFixedSize => false;

		public int Count => Source?.Take(TakeCount).Count() ?? 0;

		public object SyncRoot => throw new NotSupportedException();

		public bool IsSynchronized => false;
		
		T IList<T>.this[int index]
		{
			get
			{
				// Walks the reversed view on each call; an index past the end, or a negative one,
				// returns default(T) instead of throwing.
				return RangeCollection.Reverse().ElementAtOrDefault(index);
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public object this[int index]
		{
			get
			{
				return RangeCollection.Reverse().ElementAtOrDefault(index);
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public int Add(object value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Compares with object.Equals against the visible items only.
		/// </summary>
		public bool Contains(object value) => this.Any(x => Equals(x, value));

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public int IndexOf(object value)
		{
			throw new NotSupportedException();
		}

		public void Insert(int index, object value)
		{
			throw new NotSupportedException();
		}

		public void Remove(object value)
		{
			throw new NotSupportedException();
		}

		public void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException();
		}

		public int IndexOf(T item)
		{
			throw new NotSupportedException();
		}

		public void Insert(int index, T item)
		{
			throw new NotSupportedException();
		}

		public void Add(T item)
		{
			throw new NotSupportedException();
		}

		public bool Contains(T item) => this.Any(x => Equals(x, item));

		public void CopyTo(T[] array, int arrayIndex)
		{
			throw new NotSupportedException();
		}

		public bool Remove(T item)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
