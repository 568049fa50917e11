/*
 * One peer's slot in a Map: the peer id, a value and whether that value is present. It exposes
 * this as an IOptional, so it can stand wherever an optional response is expected. It registers
 * with TypeRepository with peer_id, value and has_value at indices 0 to 2.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using TaskLibrary.Channels;

namespace GeneratedCommon.Rts.Channels
{
	public class MapItem<T> : WelneLio.IOptional<T>, IRecordAccessor
	{
		/// <summary>
		/// Returns Value whatever HasValue says; Map stores default(T) for absent items, so those
		/// yield the default.
		/// </summary>
		T IOptional<T>.GetValueOrDefault() { return Value; }

		public int PeerId { get; private set; }
		public T Value { get; private set; }
		public bool HasValue { get; private set; }

		public MapItem()
		{
		}

		public MapItem(int peerId, T value, bool hasValue)
		{
			PeerId = peerId;
			Value = value;
			HasValue = hasValue;
		}

		public override string ToString()
		{
			// For example, peer 3 holding "abc" prints (3,abc,True).
			return string.Format("({0},{1},{2})", PeerId, Value, HasValue);
		}

		static MapItem()
		{
			var type = typeof(MapItem<T>);
			TypeRepository.Register(type, new ComplexTypeInfo(typeof(MapItem<T>), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "peer_id", 0, false), new RecordFieldInfo(typeof(T), "value", 1, false), new RecordFieldInfo(typeof(bool), "has_value", 2, false), }, -1219352196, () => New(), null));
		}

		static MapItem<T> New()
		{
			return new MapItem<T>();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return PeerId;
				case 1: return Value;
				case 2: return HasValue;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: PeerId = (int)value; break;
				case 1: Value = (T)value; break;
				case 2: HasValue = (bool)value; break;
			}
		}
	}
}
