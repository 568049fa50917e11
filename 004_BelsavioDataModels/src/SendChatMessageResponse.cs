/*
 * Returns the chat contents changed by sending a message, as an array of
 * SyncDifference<ChatContent>. The type registers with TypeRepository so the record layer can
 * create instances and access index 0. Repositories injected through the two IDependent interfaces
 * are kept in fields and handed on to the array. ISyncDifferenceResponse.Items reports the array
 * as one named entry.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class SendChatMessageResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		protected MasterRepository   _masters;
		protected SyncRepository _inventories;

		public SyncDifference<ChatContent>[] ChatContents { get; set; }

		public SendChatMessageResponse()
		{
		}

		public SendChatMessageResponse(IEnumerable<SyncDifference<ChatContent>> chatContents)
		{
			// Every element is cloned into a fresh array. A null sequence leaves ChatContents
			// null.
			if (chatContents != null) ChatContents = chatContents.Select(a => a.DeepClone()).ToArray();
		}
		
		/// <summary>
		/// Goes through the cloning constructor, so the copy shares no elements with x.
		/// </summary>
		public SendChatMessageResponse(SendChatMessageResponse x)
			: this(x.ChatContents)
		{
		}
		
		static SendChatMessageResponse()
		{
			// Registers one field, "chat_contents", at index 0, the index that Get and Set switch
			// on.
			TypeRepository.Register(typeof(SendChatMessageResponse), new ComplexTypeInfo(typeof(SendChatMessageResponse), new[]
			{
				new RecordFieldInfo(typeof(SyncDifference<ChatContent>[]), "chat_contents", 0),
			}, -1829234730, New, null));
		}

		private static SendChatMessageResponse New()
		{
			return new SendChatMessageResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return ChatContents;
			}
			
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					ChatContents = (SyncDifference<ChatContent>[])value;
					break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The whole array is passed to SetRepository. An array assigned after this call does
			// not get the repository until SetRepository runs again.
			if (ChatContents != null) ChatContents.SetRepository(repository);
		}
		
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (ChatContents != null) ChatContents.SetRepository(repository);
		}




		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields the whole array as a single item named "ChatContents", even when the
				// array is empty. Nothing is yielded only when it is null.
				if (ChatContents != null) yield return new SyncDifferenceItem("ChatContents", ChatContents);
			}
		}


	}
}
