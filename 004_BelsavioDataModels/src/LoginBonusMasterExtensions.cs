/*
 * Classifies login bonus masters by their Discriminator.
 */
namespace Belsavio.DataModels {
	public static class LoginBonusMasterExtensions {
		/// <summary>
		/// Limited, OnlyOnceLimited and Collaboration count as limited. A null master throws, since
		/// Discriminator is read directly.
		/// </summary>
		public static bool IsLimited(this LoginBonusMaster loginBonusMaster) {
			return 
				loginBonusMaster.Discriminator == LoginBonusMasterType.Limited 
				|| loginBonusMaster.Discriminator == LoginBonusMasterType.OnlyOnceLimited 
				|| loginBonusMaster.Discriminator == LoginBonusMasterType.Collaboration;
		}
		
		public static bool IsUserReturned(this LoginBonusMaster loginBonusMaster) {
			return loginBonusMaster.Discriminator == LoginBonusMasterType.OnlyOnceAfterLastAccess;
		}
	}
}
