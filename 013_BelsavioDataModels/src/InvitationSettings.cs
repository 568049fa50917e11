/*
 * Holds two invitation settings, a flag and a stronghold grade, that the serializer reaches by
 * index. The static constructor registers them with TypeRepository as can_invite at 0 and
 * stronghold_grade at 1, with a parameterless factory. Both the object accessors and the Number
 * accessors use those same indexes.
 */
#pragma warning disable 108
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class InvitationSettings : IRecordAccessor, IRecordNumberAccessor
    {
        public bool CanInvite { get; set; }
        public int StrongholdGrade { get; set; }

        public InvitationSettings()
        {
        }

        public InvitationSettings(bool canInvite, int strongholdGrade)
        {
            CanInvite = canInvite;
            StrongholdGrade = strongholdGrade;
        }

        static InvitationSettings()
        {
            TypeRepository.Register(typeof(InvitationSettings), new ComplexTypeInfo(typeof(InvitationSettings), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(bool), "can_invite", 0, true),
                new RecordFieldInfo(typeof(int), "stronghold_grade", 1, true)
            }, -468590322, () => new InvitationSettings(), null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return CanInvite;
                case 1: return StrongholdGrade;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                // Both fields are numeric, so here the bool and the int convert to Number.
                case 0: return CanInvite;
                case 1: return StrongholdGrade;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(Int32 index, object value)
        {
            // Unknown indexes are ignored, and a value that is not a boxed bool or int throws on
            // the unboxing cast.
            switch (index)
            {
                case 0: CanInvite = ((bool)value); break;
                case 1: StrongholdGrade = ((int)value); break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                // Each index mirrors GetNumber, so a value read at 1 can be written back at 1.
                case 0: CanInvite = ((bool)value); break;
                case 1: StrongholdGrade = ((int)value); break;
            }
        }

        #endregion
    }
}
