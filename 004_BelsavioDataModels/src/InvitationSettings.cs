/*
 * Carries an invite flag and an integer grade. They are registered with TypeRepository as two
 * indexed fields, so record code can create the object through New and move values in and out
 * through Get and Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class InvitationSettings : IRecordAccessor
	{
		public bool CanInvite { get; set; }

		public int StrongholdGrade { get; set; }

	
		public InvitationSettings() {}


		public InvitationSettings(bool canInvite, int strongholdGrade)
		{
			CanInvite = canInvite;
			StrongholdGrade = strongholdGrade;
		}


		public InvitationSettings(InvitationSettings x)
			: this(
				x.CanInvite,
				x.StrongholdGrade) {}


		static InvitationSettings()
		{
			TypeRepository.Register(typeof(InvitationSettings), new ComplexTypeInfo(typeof(InvitationSettings), new[]{new RecordFieldInfo(typeof(bool), "can_invite", 0), new RecordFieldInfo(typeof(int), "stronghold_grade", 1)}, 1765935787, New, null));
		}


		private static InvitationSettings New()
		{
			return new InvitationSettings();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return CanInvite;
				case (int)1:
					return StrongholdGrade;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					// The value must be a boxed bool: null throws NullReferenceException and any
					// other type throws InvalidCastException. Unmatched indexes are silently
					// ignored.
					CanInvite = (bool)value;
					break;
				case (int)1:
					StrongholdGrade = (int)value;
					break;
			}
		}
	}
}
