/*
 * Holds a level together with a previous and a current point value for a sealed friendship point,
 * and registers the three int fields with TypeRepository so record-based code can build the object
 * through New and access the fields by index. Get and Set dispatch on the same indices 0, 1 and 2
 * that the registration uses.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 証の絆ポイント情報。
    /// </summary>
    public class SealedFriendshipPointInfo : IRecordAccessor
    {
        /// <summary>
        /// レベル
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 以前
        /// </summary>
        public int Previous { get; set; }

        /// <summary>
        /// 現在
        /// </summary>
        public int Current { get; set; }

        public SealedFriendshipPointInfo()
        {
        }

        public SealedFriendshipPointInfo(int level, int previous, int current)
        {
            Level = level;
            Previous = previous;
            Current = current;
        }

        /// <summary>
        /// Copies all three values; because they are ints, the new object shares nothing with x. A
        /// null x throws NullReferenceException.
        /// </summary>
        public SealedFriendshipPointInfo(SealedFriendshipPointInfo x) : this(x.Level, x.Previous, x.Current)
        {
        }

        static SealedFriendshipPointInfo()
        {
            TypeRepository.Register(typeof(SealedFriendshipPointInfo), new ComplexTypeInfo(typeof(SealedFriendshipPointInfo), new[]
            {
                new RecordFieldInfo(typeof(int), "level", 0),
                new RecordFieldInfo(typeof(int), "previous", 1),
                new RecordFieldInfo(typeof(int), "current", 2),
            }, -755037613, New, (Func<object, IRecordAccessor>)null));
        }

        private static SealedFriendshipPointInfo New() => new SealedFriendshipPointInfo();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Level;
                case 1: return Previous;
                case 2: return Current;
                // An index outside 0 to 2 yields null rather than an exception.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Each value must be a boxed int; other indices are silently ignored.
                case 0: Level = (int)value; break;
                case 1: Previous = (int)value; break;
                case 2: Current = (int)value; break;
            }
        }

        #endregion
    }
}
