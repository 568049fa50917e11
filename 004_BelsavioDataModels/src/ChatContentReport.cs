/*
 * Report variant of ChatContent, identified by the Report discriminator. Its six fields come from
 * the ChatContent base, and it registers them with TypeRepository as a merged child type.
 * Constructors deep-clone the id and user outline. Get and Set read and write fields by index.
 * When a master or sync repository is injected, it is stored in the base field and passed on to
 * the user outline.
 */
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using System;
using UniModule.UnityTools;
using GeneratedCommon.Reflection;
using UniRx;
using Belsavio;
using GeneratedCommon;
using WelneLio.Commands.Exceptions;
using MinimumBridge.System;
using System.Threading.Tasks.Triggers;
using Bridge;
using MinimumBridge.System.Runtime;

namespace Belsavio.DataModels
{
	#region ChatContentReport
	public class ChatContentReport : ChatContent, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public override ChatContentType Discriminator { get { return ChatContentType.Report; } }

		public ChatContentReport()
		{ }

		/// <summary>
		/// Id and UserOutline are deep-cloned when non-null, so the new report does not share those
		/// objects with the caller. A null argument leaves the property unassigned. The remaining
		/// values are copied directly.
		/// </summary>
		public ChatContentReport(ChatId id, UserOutline userOutline, int? userVipRank, string message, string languageCode, DateTimeOffset? sentDate)
		{
			if (id != (ChatId)null)
				Id = id.DeepClone();
			if (userOutline != null)
				UserOutline = userOutline.DeepClone();
			UserVipRank = userVipRank;
			Message = message;
			LanguageCode = languageCode;
			SentDate = sentDate;
		}

		/// <summary>
		/// Goes through the main constructor, so the copy gets its own clones of Id and
		/// UserOutline.
		/// </summary>
		public ChatContentReport(ChatContentReport x)
			: this(x.Id, x.UserOutline, x.UserVipRank, x.Message, x.LanguageCode, x.SentDate)
		{}

		static ChatContentReport()
		{
			// Field indices 0 to 5 must match the case labels in Get and Set.
			TypeRepository.Register(typeof(ChatContentReport), new MergedChildTypeInfo(typeof(ChatContentReport), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ChatId), "id", 0), new RecordFieldInfo(typeof(UserOutline), "user_outline", 1), new RecordFieldInfo(typeof(int?), "user_vip_rank", 2), new RecordFieldInfo(typeof(string), "message", 3), new RecordFieldInfo(typeof(string), "language_code", 4), new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5) }, -849000252, New, (int?)3, null));
		}
		

		static ChatContentReport New()
		{
			return new ChatContentReport();
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
				case 1: return UserOutline;
				case 2: return UserVipRank;
				case 3: return Message;
				case 4: return LanguageCode;
				case 5: return SentDate;
			}
			return null;
		}

		/// <summary>
		/// Unlike the constructor, Set stores the given object without cloning it, so the report
		/// and the caller share it. Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Id = (ChatId)value;
				break;
			case 1:
					UserOutline = (UserOutline)value;
				break;
			case 2:
					UserVipRank = (int?)value;
				break;
			case 3:
					Message = (string)value;
				break;
			case 4:
					LanguageCode = (string)value;
				break;
			case 5:
					SentDate = (DateTimeOffset?)value;
				break;
			}
		}

		/// <summary>
		/// The repository reaches UserOutline only if it is already set. A UserOutline assigned
		/// later through Set does not receive it until this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (UserOutline != null)
				DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
		}

		/// <summary>
		/// Same forwarding as the master repository, but the sync repository is stored in
		/// _inventories.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (UserOutline != null)
				DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
		}
	}
	#endregion
}
