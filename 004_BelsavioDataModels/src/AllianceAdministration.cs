/*
 * Models alliance administration actions as a closed family of record types keyed by
 * AllianceAdministrationType. New(disc) maps a discriminator to a fresh subtype instance. The
 * static constructor registers the base with TypeRepository together with the thirteen subtypes,
 * so records can be resolved to them. CanAdminister checks a user's authority flags against the
 * instance's Discriminator. The base itself carries no record fields.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
	public abstract class AllianceAdministration :IRecordAccessor {
		/// <summary>
		/// Reinterprets the discriminator as an AllianceAuthorityType and tests it as a flag on the
		/// user's authority. Each administration value must therefore equal the authority flag that
		/// permits it.
		/// </summary>
		public bool CanAdminister(User self) { return AllianceAuthorityTypeExtensions.HasFlag(self.AllianceAuthorityType, (AllianceAuthorityType)Discriminator); }
		public virtual AllianceAdministrationType Discriminator { get { return default(AllianceAdministrationType); } }
		public AllianceAdministration( ) { }
		public AllianceAdministration(AllianceAdministration x) {  }
		/// <summary>
		/// PromoteRank shares the default branch, so any discriminator not listed, including
		/// undefined numeric values, also yields a PromoteRank instance.
		/// </summary>
		public static AllianceAdministration New(AllianceAdministrationType disc) { switch (disc) { case AllianceAdministrationType.KickOut: return new AllianceAdministrationKickOut( ); case AllianceAdministrationType.ApproveApplicants: return new AllianceAdministrationApproveApplicants( ); case AllianceAdministrationType.Induce: return new AllianceAdministrationInduce( ); case AllianceAdministrationType.Rename: return new AllianceAdministrationRename( ); case AllianceAdministrationType.Recruit: return new AllianceAdministrationRecruit( ); case AllianceAdministrationType.UpdateAllianceIcon: return new AllianceAdministrationUpdateAllianceIcon( ); case AllianceAdministrationType.ChangeLanguageCode: return new AllianceAdministrationChangeLanguageCode( ); case AllianceAdministrationType.EditDescription: return new AllianceAdministrationEditDescription( ); case AllianceAdministrationType.Assign: return new AllianceAdministrationAssign( ); case AllianceAdministrationType.ChangeMemorialTitle: return new AllianceAdministrationChangeMemorialTitle( ); case AllianceAdministrationType.SwitchLeader: return new AllianceAdministrationSwitchLeader( ); case AllianceAdministrationType.Dissolve: return new AllianceAdministrationDissolve( ); case AllianceAdministrationType.PromoteRank: default: return new AllianceAdministrationPromoteRank( ); } }
		static AllianceAdministration() { var types = new Type[] { typeof(AllianceAdministrationPromoteRank), typeof(AllianceAdministrationKickOut), typeof(AllianceAdministrationRename), typeof(AllianceAdministrationEditDescription), typeof(AllianceAdministrationChangeMemorialTitle), typeof(AllianceAdministrationUpdateAllianceIcon), typeof(AllianceAdministrationRecruit), typeof(AllianceAdministrationApproveApplicants), typeof(AllianceAdministrationInduce), typeof(AllianceAdministrationAssign), typeof(AllianceAdministrationSwitchLeader), typeof(AllianceAdministrationDissolve), typeof(AllianceAdministrationChangeLanguageCode), }; TypeRepository.Register(typeof(AllianceAdministration), new MergedBaseTypeInfo(typeof(AllianceAdministration), new RecordFieldInfo[] { }, 2020153871, types)); }
		private static AllianceAdministration New() { return null; }
		/// <summary>
		/// The base registers an empty field list, so Get returns null for every index and Set
		/// ignores every write.
		/// </summary>
		object IRecordAccessor.Get(int index) { switch (index) { } return null; }
		void IRecordAccessor.Set(int index, object value) { switch (index) { } }
	}
}
