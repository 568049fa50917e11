/*
 * Is the RegisterPortableAccount kind of QuestCompletion and carries no data of its own, so it
 * registers with an empty field array.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class QuestCompletionRegisterPortableAccount : QuestCompletion, IRecordAccessor
	{
		public override QuestCompletionType Discriminator { get { return QuestCompletionType.RegisterPortableAccount; } }

	
		public QuestCompletionRegisterPortableAccount() {}


		/// <summary>
		/// With nothing to copy, the copy constructor ignores x and just runs the default
		/// constructor, so even a null x does not throw.
		/// </summary>
		public QuestCompletionRegisterPortableAccount(QuestCompletionRegisterPortableAccount x)
			: this() {}


		static QuestCompletionRegisterPortableAccount()
		{
			TypeRepository.Register(typeof(QuestCompletionRegisterPortableAccount), new MergedChildTypeInfo(typeof(QuestCompletionRegisterPortableAccount), new RecordFieldInfo[0], 1201041655, New, (int)18, null));
		}


		private static QuestCompletionRegisterPortableAccount New()
		{
			return new QuestCompletionRegisterPortableAccount();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			}
		}
	}
}
