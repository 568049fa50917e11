/*
 * Presents a live window over another sequence as a read-only list that raises CollectionChanged.
 * The window holds the elements left after skipping SkipCount and taking TakeCount. It is never
 * stored: every enumeration, index lookup and Contains call runs Skip and Take over Source again.
 * A single Reset event is raised when Source, SkipCount or TakeCount changes, or when a Source
 * that implements INotifyCollectionChanged raises its own event, so listeners must re-read the
 * whole window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace WelneLio
{
    public class ObservableRangeCollection<T> : IEnumerable<T>, INotifyCollectionChanged, IList, IList<T>
    {
        /// <summary>
        /// Backing delegate for the explicit CollectionChanged accessors; it is null until a
        /// handler is added, which OnCollectionChanged checks before raising.
        /// </summary>
        private NotifyCollectionChangedEventHandler _collectionChanged;

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { _collectionChanged += value; }
            remove { _collectionChanged -= value; }
        }

        private IEnumerable<T> _source;

        public IEnumerable<T> Source
        {
            get { return _source; }
            set
            {
                // The handler is detached from the outgoing source before the field changes, so a
                // replaced source can no longer raise events here.
                if (_source != null)
                {
                    var oldCollection = _source as INotifyCollectionChanged;
                    if (oldCollection != null)
                    {
                        oldCollection.CollectionChanged -= Source_CollectionChanged;
                    }
                }
                _source = value;
                // Reset is raised before subscribing to the new source, once per assignment, even
                // when the same source is assigned again.
                OnCollectionChanged();
                if (_source != null)
                {

                    var oldCollection = _source as INotifyCollectionChanged;
                    if (oldCollection != null)
                    {
                        oldCollection.CollectionChanged += Source_CollectionChanged;
                    }
                }

            }
        }

        /// <summary>
        /// Null when Source is null, and callers fall back to an empty sequence. Example: a Source
        /// of 10 items with SkipCount 3 and TakeCount 4 yields the items at positions 3 to 6;
        /// TakeCount 0 yields none.
        /// </summary>
        private IEnumerable<T> RangeCollection => Source?.Skip(SkipCount).Take(TakeCount);

        private int _skipCount = 0;
        public int SkipCount
        {
            get { return _skipCount; }
            set
            {
                // There is no range check; LINQ's Skip treats a negative count as zero.
                _skipCount = value;
                OnCollectionChanged();
            }
        }

        private int _takeCount = 0;
        public int TakeCount
        {
            get { return _takeCount; }
            set
            {
                _takeCount = value;
                OnCollectionChanged();
            }
        }

        /// <summary>
        /// Leaves Source null and both counts at 0, so the collection enumerates as empty until
        /// Source and TakeCount are set.
        /// </summary>
        public ObservableRangeCollection()
        {

        }

        /// <summary>
        /// Takes the whole source by counting it once up front, so source must not be null. Later
        /// growth of the source is left out unless TakeCount is raised.
        /// </summary>
        public ObservableRangeCollection(IEnumerable<T> source)
            : this(source, 0, source.Count())
        {
        }

        public ObservableRangeCollection(IEnumerable<T> source, int skipCount, int takeCount)
        {
            Initialize(source, skipCount, takeCount);
        }

        /// <summary>
        /// The counts are written to the fields directly so that only the Source assignment raises
        /// an event. During construction no handler is attached yet, so nothing is delivered.
        /// </summary>
        private void Initialize(IEnumerable<T> source, int skipCount, int takeCount)
        {
            _skipCount = skipCount;
            _takeCount = takeCount;
            Source = source;
        }

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged();
        }

        /// <summary>
        /// Every notification is a Reset with no item details, whatever changed.
        /// </summary>
        void OnCollectionChanged()
        {
            if (_collectionChanged != null)
            {
                var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                _collectionChanged(this, e);
            }
        }

        public IEnumerator<T> GetEnumerator() => (RangeCollection ?? Enumerable.Empty<T>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int Count => TakeCount;

        bool IList.IsReadOnly => true;

        bool ICollection<T>.IsReadOnly => true;

        bool IList.IsFixedSize => false;

        object ICollection.SyncRoot { get { throw new NotImplementedException(); } }
        bool ICollection.IsSynchronized => false;

        T IList<T>.this[int index]
        {
            // Walks the window from its start on each call; an index outside the window returns
            // default(T) instead of throwing.
            get { return (RangeCollection ?? Enumerable.Empty<T>()).ElementAtOrDefault(index); }
            set { throw new NotImplementedException(); }
        }



        public object this[int index]
        {
            get
            {
                // An out-of-range index yields default(T), boxed.
                return this.ElementAtOrDefault(index);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        int IList.Add(object value) => throw new NotImplementedException();

        /// <summary>
        /// A linear scan of the current window using object.Equals, so a null value matches a null
        /// element.
        /// </summary>
        bool IList.Contains(object value) => this.Any(x => object.Equals(x, value));

        public void Clear() => throw new NotImplementedException();

        int IList.IndexOf(object value) => throw new NotImplementedException();

        void IList.Insert(int index, object value) => throw new NotImplementedException();

        void IList.Remove(object value) => throw new NotImplementedException();

        public void RemoveAt(int index) => throw new NotImplementedException();

        void ICollection.CopyTo(Array array, int index) => throw new NotImplementedException();

        public int IndexOf(T item) => throw new NotImplementedException();

        public void Insert(int index, T item) => throw new NotImplementedException();

        public void Add(T item) => throw new NotImplementedException();

        public bool Contains(T item) => this.Any(x => object.Equals(x, item));

        public void CopyTo(T[] array, int arrayIndex) => throw new NotImplementedException();

        public bool Remove(T item) => throw new NotImplementedException();
    }
}
