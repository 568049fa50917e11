/*
 * Classifies login bonus masters by their Discriminator. Limited, OnlyOnceLimited and
 * Collaboration count as limited. Only OnlyOnceAfterLastAccess counts as a bonus for returning
 * users.
 */
namespace Belsavio.DataModels
{
    public static class LoginBonusMasterExtensions
    {
        public static bool IsLimited( this LoginBonusMaster loginBonusMaster )
        {
            return loginBonusMaster.Discriminator == LoginBonusMasterType.Limited
                || loginBonusMaster.Discriminator == LoginBonusMasterType.OnlyOnceLimited
                || loginBonusMaster.Discriminator == LoginBonusMasterType.Collaboration;
        }

        public static bool IsUserReturned( this LoginBonusMaster loginBonusMaster )
        {
            return loginBonusMaster.Discriminator == LoginBonusMasterType.OnlyOnceAfterLastAccess;
        }
    }
}
