/*
 * Holds an invitation's base address, its code and how many invitations have been activated, and
 * builds a full link from them. Three record fields are registered under indices 0–2, matching the
 * Get/Set switch.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class InvitationInfo : IRecordAccessor
	{
		/// <summary>
		/// Appends the values as query parameters without escaping; e.g. Url "x", code "AB" and
		/// count 3 give "x?code=AB&amp;count=3". A null Url or code adds nothing to the result.
		/// </summary>
		public string FullUrl => Url + "?code=" + InvitationCode + "&count=" + ActivatedInvitationCount;

		public string Url { get; set; }
		public string InvitationCode { get; set; }
		public int ActivatedInvitationCount { get; set; }

		public InvitationInfo()
		{
		}

		public InvitationInfo(string url, string invitationCode, int activatedInvitationCount)
		{
			Url = url;
			InvitationCode = invitationCode;
			ActivatedInvitationCount = activatedInvitationCount;
		}

		public InvitationInfo(InvitationInfo x) : this(x.Url, x.InvitationCode, x.ActivatedInvitationCount)
		{
		}

		static InvitationInfo()
		{
			TypeRepository.Register(typeof(InvitationInfo), new ComplexTypeInfo(typeof(InvitationInfo), new[]
			{
				new RecordFieldInfo(typeof(string), "url", 0),
				new RecordFieldInfo(typeof(string), "invitation_code", 1),
				new RecordFieldInfo(typeof(int), "activated_invitation_count", 2),
			}, 2120561417, New, (Func<object, IRecordAccessor>)null));
		}

		private static InvitationInfo New() => new InvitationInfo();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Url;
				case 1: return InvitationCode;
				case 2: return ActivatedInvitationCount;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Url = (string)value; break;
				case 1: InvitationCode = (string)value; break;
				// value must be a boxed int; null or a boxed long throws here.
				case 2: ActivatedInvitationCount = (int)value; break;
			}
		}
	}
}
