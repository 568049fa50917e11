/*
 * Holds a group of IUpdatable items and advances them together, one pass per Update call. Added
 * items are buffered and join at the start of the next pass. Items that report IsDisposed after
 * updating are removed once the pass is over, so the list is never changed while it is being
 * iterated. Stop drives passes in a loop until the group drains, a handler asks to break, or a
 * timeout elapses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio
{
    public class UpdatableCollection : IUpdatable
    {
        /// <summary>
        /// Disposing does nothing and IsDisposed stays false, so a parent that drops disposed items
        /// keeps this collection.
        /// </summary>
        void IDisposable.Dispose() { }

        bool IUpdatable.IsDisposed => false;

        private List<IUpdatable> _addTemp = new List<IUpdatable>();
        private List<IUpdatable> _removeTemp = new List<IUpdatable>();

        private List<IUpdatable> _list = new List<IUpdatable>();

        public int Count => _list.Count;

        public void Add(IUpdatable updatable)
        {
            // Items added during a pass, even from inside an item's Update, wait in _addTemp until
            // the next Update.
            _addTemp.Add(updatable);
        }

        public void Update()
        {
            if (_addTemp.Any())
            {
                _list.AddRange(_addTemp);
                _addTemp.Clear();
            }

            foreach (var item in _list)
            {
                item.Update();
                if (item.IsDisposed) _removeTemp.Add(item);
            }

            foreach (var item in _removeTemp)
            {
                _list.Remove(item);
            }

            _removeTemp.Clear();
        }

        /// <summary>
        /// Returns null when everything has finished or loopHandler returned true. If the timeout
        /// passes first, it returns the unfinished items; the timeout is checked after each pass.
        /// </summary>
        public IUpdatable[] Stop(Func<bool> loopHandler, TimeSpan timeout)
        {
            var start = DateTime.Now;
            while (_list.Count > 0 || _addTemp.Count > 0)
            {
                Update();
                if (loopHandler())
                {
                    break;
                }

                if (DateTime.Now - start > timeout) return _list.Concat(_addTemp).ToArray();

                System.Threading.Thread.Sleep(1); // こんなこと本来されたらダメ
            }

            return null;
        }
    }
}
