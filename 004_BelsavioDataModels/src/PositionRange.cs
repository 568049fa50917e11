/*
 * An inclusive rectangle of grid positions bounded by minimum and maximum X and Y, with tests for
 * whether a PositionIndex lies inside it, optionally widened or narrowed by a margin. Four record
 * fields are registered under indices 0–3, matching Get/Set.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
	public class PositionRange : IRecordAccessor {
		/// <summary>
		/// Both bounds are inclusive: with X from 0 to 9, both 0 and 9 are inside. Nothing checks
		/// that min is at most max, and an inverted range contains no point.
		/// </summary>
		public bool Contains(PositionIndex p) {
			return MinX <= p.X && p.X <= MaxX &&
				MinY <= p.Y && p.Y <= MaxY;
		}

		/// <summary>
		/// Grows every side by margin; e.g. X range 2..5 with margin 1 accepts 1..6.
		/// </summary>
		public bool ContainsWithOuterMargin(PositionIndex p, int margin) {
			return MinX - margin <= p.X && p.X <= MaxX + margin &&
				MinY - margin <= p.Y && p.Y <= MaxY + margin;
		}

		/// <summary>
		/// Passing the negated margin shrinks every side; e.g. X range 2..8 with margin 2 accepts
		/// 4..6, and a margin over half the width leaves no point inside.
		/// </summary>
		public bool ContainsWithInnerMargin(PositionIndex p, int margin) {
			return ContainsWithOuterMargin(p, -margin);
		}

		public override string ToString() {
			// The min corner is printed first, e.g. "[(0, 0),(9,9)]".
			return string.Format("[({0}, {1}),({2},{3})]", MinX, MinY, MaxX, MaxY);
		}

		public int MinX { get; set; }
		public int MinY { get; set; }
		public int MaxX { get; set; }
		public int MaxY { get; set; }

		public PositionRange() {
		}

		public PositionRange(int minX, int minY, int maxX, int maxY) {
			MinX = minX;
			MinY = minY;
			MaxX = maxX;
			MaxY = maxY;
		}

		public PositionRange(PositionRange x) : this(x.MinX, x.MinY, x.MaxX, x.MaxY) {
		}

		static PositionRange() {
			TypeRepository.Register(typeof(PositionRange), new ComplexTypeInfo(typeof(PositionRange), new[] {
				new RecordFieldInfo(typeof(int), "min_x", 0),
				new RecordFieldInfo(typeof(int), "min_y", 1),
				new RecordFieldInfo(typeof(int), "max_x", 2),
				new RecordFieldInfo(typeof(int), "max_y", 3),
			}, 237055612, New, (Func<object, IRecordAccessor>)null));
		}

		private static PositionRange New() {
			return new PositionRange();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return MinX;
				case 1: return MinY;
				case 2: return MaxX;
				case 3: return MaxY;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: MinX = (int)value; break;
				case 1: MinY = (int)value; break;
				case 2: MaxX = (int)value; break;
				case 3: MaxY = (int)value; break;
			}
		}
	}
}
