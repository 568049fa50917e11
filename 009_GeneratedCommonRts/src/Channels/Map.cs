/*
 * Carries per-peer responses for one sequence number and converts between them and request
 * messages. Create takes a request held as one value or an array, plus its optional responses, and
 * stores one MapItem per message, keyed by that message's address. MakeResponse does the reverse:
 * for each message it finds the item whose PeerId equals the message's address and returns it in
 * the same single-or-array shape. As a result, the message order and addresses used to read a map
 * must match the ones used to build it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using TaskLibrary.Channels;

namespace GeneratedCommon.Rts.Channels
{
	public class Map<T> : IRecordAccessor
	{

		public WelneLio.OptionalHolder<T> MakeResponse<TMessage>(WelneLio.Holder<TMessage> message)
		{
			// Shortcut over the static Map.MakeResponse, using this map's Items.
			return GeneratedCommon.Rts.Channels.Map.MakeResponse<TMessage, T>(this.Items, message);
		}

		public int SequenceNumber { get; private set; }
		public MapItem<T>[] Items { get; private set; }

		public Map()
		{
		}

		public Map(int sequenceNumber, params MapItem<T>[] items)
		{
			SequenceNumber = sequenceNumber;
			Items = items;
		}

		static Map()
		{
			var type = typeof(Map<T>);
			TypeRepository.Register(type, new ComplexTypeInfo(typeof(Map<T>), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "sequence_number", 0, false), new RecordFieldInfo(typeof(MapItem<T>[]), "items", 1, false), }, 1982032341, () => New(), null));
		}

		static Map<T> New()
		{
			return new Map<T>();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return SequenceNumber;
				case 1: return Items;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: SequenceNumber = (int)value; break;
				case 1: Items = (MapItem<T>[])value; break;
			}
		}
	}

	public static class Map
	{
		static MapItem<TResponse> GetByPeerId<TResponse>(MapItem<TResponse>[] items, int peerId)
		{
			// Null Items and no match both give a placeholder with HasValue false, so every
			// message gets an item. If a peer id appears twice, the first item wins.
			var item = items == null ? null : items.FirstOrDefault(x => x.PeerId == peerId);
			if (item == null)
			{
				// 見つからなかったら HasValue == false の値を作る
				item = new MapItem<TResponse>(peerId, default(TResponse), false);
			}
			return item;
		}

		static MapItem<TResponse> GetByPeerId<TMessage, TResponse>(MapItem<TResponse>[] items, TMessage m)
		{
			// Each message must implement IDistributiveMessage, because its Address is the peer id
			// looked up.
			var distribMessage = m as IDistributiveMessage;
			return GetByPeerId<TResponse>(items, distribMessage.Address);
		}
		public static OptionalHolder<TResponse> MakeResponse<TMessage, TResponse>(MapItem<TResponse>[] items, Holder<TMessage> message)
		{
			if (message.Array != null)
			{
				// Builds one result per message, in message order.
				var selected = ArrayExtensions.ArraySelect(message.Array, m => GetByPeerId<TMessage, TResponse>(items, m));
				return new OptionalArray<TResponse>(selected);
			}
			else
			{
				return new Optional<TResponse>(GetByPeerId<TMessage, TResponse>(items, message.Value));
			}
		}

		public static Map<TResponse> Create<TMessage, TResponse>(int sequenceNumber, Holder<TMessage> message, OptionalHolder<TResponse> response)
		{
			// Array
			if (message.Array != null)
			{
				var array = response.OptionalArray;
				// A null response array gives a map with null Items, which GetByPeerId later reads
				// as no match for every peer.
				if (array.IsNull) return new Map<TResponse>(sequenceNumber, null);

				var result = new MapItem<TResponse>[message.Array.Length];

				for (var i = 0; i < message.Array.Length; i++)
				{
					// The response array is indexed by message position, so it must hold at least
					// as many entries as message.Array.
					result[i] = ToMap(message.Array[i], array[i]);
				}

				return new Map<TResponse>(sequenceNumber, result);
			}
			else
			{
				var m = message.Value;
				// A single message that isn't an IResponsiveMessage gives a map with null Items.
				if ((m as IResponsiveMessage) == null) return new Map<TResponse>(sequenceNumber, null);

				// Requestじゃなくても返す
				var r = response.OptionalValue;
				var result = ToMap(m, r);
				return new Map<TResponse>(sequenceNumber, new[] { result });
			}
		}

		static MapItem<TResponse> ToMap<TMessage, TResponse>(TMessage m, Optional<TResponse> r)
		{
			// 実装は間違い。本当は全ルータの第一引数はintでなく IOptional<int> であるべき
			var address = (m as IDistributiveMessage)?.Address ?? -1;

			// A missing response is stored as default(TResponse) with HasValue false, keeping
			// absence separate from a real default value.
			return new MapItem<TResponse>(address, r.GetValueOrDefault(), r.HasValue);
		}

	}
}
