/*
 * Represents a reported chat message as a ChatContent subtype whose Discriminator is Report,
 * registered with MergedChildTypeInfo so the serializer can build it from six indexed fields. The
 * data members it reads and writes are not declared here but inherited; this class maps them to
 * indices 0 to 5. It exposes user_vip_rank as its only numeric field and hands received
 * repositories on to the embedded user outline.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon;
namespace Belsavio.DataModels
{
	/// <summary>
	/// 通報したメッセージ
	/// </summary>
    public class ChatContentReport : ChatContent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Returns a constant, so every instance reports Report whatever its data.
        /// </summary>
        public override ChatContentType Discriminator
        {
            get
            {
                return ChatContentType.Report;
            }
        }

        /// <summary>
        /// Parameterless constructor used by the factory delegate in the registration; the fields
        /// are then filled through Set.
        /// </summary>
        public ChatContentReport()
        {
        }

        public ChatContentReport(ChatId id, UserOutline userOutlineInternal, int? userVipRank, string messageInternal, string languageCodeInternal, DateTimeOffset? sentDate)
        {
			Id = id;
			UserOutlineInternal = userOutlineInternal;
			UserVipRank = userVipRank;
			MessageInternal = messageInternal;
			LanguageCodeInternal = languageCodeInternal;
			SentDate = sentDate;
        }

		static ChatContentReport()
		{
			// Indices 0 to 5 must stay in step with the cases of Get and Set; user_vip_rank at
			// index 2 is the only field flagged true and the only one GetNumber and SetNumber
			// handle.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(ChatContentReport), new MergedChildTypeInfo(typeof(ChatContentReport),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(ChatId), "id", 0, false),
					new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, false),
					new RecordFieldInfo(typeof(int?), "user_vip_rank", 2, true),
					new RecordFieldInfo(typeof(string), "message", 3, false),
					new RecordFieldInfo(typeof(string), "language_code", 4, false),
					new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5, false) },
				-1734835185,
				() => new ChatContentReport(), 3, null));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				case 1:
					return UserOutlineInternal;

				case 2:
					// A UserVipRank without a value boxes to null, so callers receive null rather
					// than a boxed zero.
					return UserVipRank;

				case 3:
					return MessageInternal;

				case 4:
					return LanguageCodeInternal;

				case 5:
					return SentDate;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 2:
					return UserVipRank;

				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (ChatId)value;
					break;

				case 1:
					UserOutlineInternal = (UserOutline)value;
					break;

				case 2:
					// A null value leaves the rank without a value, and a boxed int also unboxes
					// to int? here.
					UserVipRank = (int?)value;
					break;

				case 3:
					MessageInternal = (string)value;
					break;

				case 4:
					LanguageCodeInternal = (string)value;
					break;

				case 5:
					SentDate = (DateTimeOffset?)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 2:
					UserVipRank = (int?)value;
					break;
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Stores the repository for this message first, then forwards it to the outline; a
			// null outline is skipped.
			_inventories = repository;
				if(UserOutlineInternal != null)
					UserOutlineInternal.SetRepository(repository);
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Same steps for the master repository; each repository kind has its own field, so
			// calling one overload leaves the other untouched.
			_masters = repository;
				if(UserOutlineInternal != null)
					UserOutlineInternal.SetRepository(repository);
		}
    }
}
