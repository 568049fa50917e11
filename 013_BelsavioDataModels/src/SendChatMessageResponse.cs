/*
 * Carries the chat messages returned after sending, as an array of sync differences over
 * ChatContent. Its field is read and written by position through the record accessor methods,
 * using the slot registered with TypeRepository. It passes either repository down to the array and
 * lists the array as one named sync item.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SendChatMessageResponse :
		IRecordAccessor,
		IRecordNumberAccessor,
		IDependent<SyncRepository>,
		IDependent<MasterRepository>,
		ISyncDifferenceResponse
	{
		public SyncDifference<ChatContent>[] ChatContents { get; set; }
		public SendChatMessageResponse(SyncDifference<ChatContent>[] chatContents)
		{
			ChatContents = chatContents;
		}
		static SendChatMessageResponse()
		{
			// Slot 0, named chat_contents here, must match case 0 in Get and Set; a new field has
			// to be added to both switches at the same index.
			TypeRepository.Register(typeof(SendChatMessageResponse), new ComplexTypeInfo(typeof(SendChatMessageResponse), new[] {
				new RecordFieldInfo(typeof(SyncDifference<ChatContent>[]), "chat_contents", 0),
			}, -2046473019, () => default(SendChatMessageResponse)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return ChatContents;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			case 0: ChatContents = (SyncDifference<ChatContent>[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The null check lets a response with no contents take a repository without throwing;
			// the same check guards the MasterRepository overload.
			if (ChatContents != null) ChatContents.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (ChatContents != null) ChatContents.SetRepository(repository);
		}
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (ChatContents != null) { yield return new SyncDifferenceItem(nameof(ChatContents), ChatContents); }
			}
		}
	}
}
