/*
 * Builds an empty instance of the LoginBonusMaster subclass matching a LoginBonusMasterType value,
 * e.g. Limited yields a new LoginBonusMasterLimited.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public abstract partial class LoginBonusMaster {
		public static LoginBonusMaster New(LoginBonusMasterType disc) {
			switch(disc) {
			case LoginBonusMasterType.FirstTimeDaily: return new LoginBonusMasterFirstTimeDaily();
			case LoginBonusMasterType.NormalDaily: return new LoginBonusMasterNormalDaily();
			case LoginBonusMasterType.Limited: return new LoginBonusMasterLimited();
			case LoginBonusMasterType.OnlyOnceLimited: return new LoginBonusMasterOnlyOnceLimited();
			case LoginBonusMasterType.OnlyOnceAfterLastAccess: return new LoginBonusMasterOnlyOnceAfterLastAccess();
			case LoginBonusMasterType.Collaboration: return new LoginBonusMasterCollaboration();
			}
			// Any value without a case, including an undefined one, falls back to FirstTimeDaily
			// instead of throwing.
			return new LoginBonusMasterFirstTimeDaily();
		}
	}
}
