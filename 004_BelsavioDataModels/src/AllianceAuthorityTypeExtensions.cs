/*
 * Permission checks over a flag-combined authority value, each asking whether given permission
 * bits are all set.
 */
namespace Belsavio.DataModels
{
	public static class AllianceAuthorityTypeExtensions
	{
		/// <summary>
		/// True only when every bit of target is set: Rename|EditDescription tested for Rename is
		/// true. Calls written as self.HasFlag bind to the instance Enum.HasFlag, which applies the
		/// same test.
		/// </summary>
		public static bool HasFlag(this AllianceAuthorityType self, AllianceAuthorityType target) => (self & target) == target;

		public static bool CanEditProfile(this AllianceAuthorityType self) => self.HasFlag(AllianceAuthorityType.Rename)
		                                                                      || self.HasFlag(AllianceAuthorityType.EditDescription)
		                                                                      || self.HasFlag(AllianceAuthorityType.ChangeMemorialTitle)
			                                                                  || self.HasFlag(AllianceAuthorityType.UpdateAllianceIcon);
			                                                                  
		public static bool CanOperateAllianceBoard(this AllianceAuthorityType self) => 
			self.HasFlag(AllianceAuthorityType.UpdateAllianceBoard);
	}
}
