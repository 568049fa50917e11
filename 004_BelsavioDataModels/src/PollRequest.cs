/*
 * Holds a request record with an array of chat ids under the field read_ids. The array is read and
 * written through index 0 of the record accessor, and the type is registered with the type
 * registry when it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class PollRequest
		: IRecordAccessor
	{
		public ChatId[] ReadIds { get; set; }

		public PollRequest()
		{
		}

		/// <summary>
		/// Builds a new array from the DeepClone results. A null sequence leaves ReadIds null.
		/// </summary>
		public PollRequest(IEnumerable<ChatId> readIds)
		{
			if (readIds != null) ReadIds = readIds.Select(a => a.DeepClone()).ToArray();
		}

		public PollRequest(PollRequest x)
			: this(x.ReadIds)
		{
		}

		static PollRequest()
		{
			TypeRepository.Register(typeof(PollRequest), new ComplexTypeInfo(typeof(PollRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(ChatId[]), "read_ids", 0),
			}, 1323295227, New, (Func<object, IRecordAccessor>)null));
		}

		private static PollRequest New()
		{
			return new PollRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0) return ReadIds;
			return null;
		}

		/// <summary>
		/// Any index other than 0 is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0) return;
			ReadIds = (ChatId[])value;
		}
	}
}
