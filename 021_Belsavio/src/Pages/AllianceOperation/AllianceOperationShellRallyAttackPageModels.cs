/*
 * Holds display data for rally participants and destinations. AllianceMemberContentModel turns a
 * field detail into a name, thumbnail, position and alliance rank or assignment image. A crystal
 * castle in Free status gets the system name and thumbnail; every other detail uses its owning
 * user. DestinationStatus pairs a field detail with its remaining capacity.
 */
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceMemberContentModel
    {
        public AllianceMemberContentModel(FieldDetail fieldDetail)
        {
            // A null detail leaves every property at its default, with null name, thumbnail and
            // rank.
            if (fieldDetail == null)
            {
                return;
            }

            if (fieldDetail.Discriminator == FieldDetailType.CrystalCastle)
            {
                var crystalCastleDetail = (FieldDetailCrystalCastle)fieldDetail;
                var actual = crystalCastleDetail.GetCrystalCastleActual();
                // Only a free castle takes the system branch; a castle with any other status falls
                // through and shows its user.
                if (actual.StatusType == CrystalCastleStatus.Free)
                {
                    UserName = TermExtensions.GetCrystalCastleName(crystalCastleDetail.PresentWorld);
                    Position = crystalCastleDetail.GetGlobalPosition();
                    Thumbnail = new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.CrystalCastle);
                    return;
                }
            }

            // The non-free path dereferences User, so it must be present here.
            var user = fieldDetail.User;

            var allianceMembership = user.AllianceMembership;
            if (allianceMembership != null)
            {
                AllianceMembershipRank = allianceMembership.Rank;
                // The assignment type is nullable; when unset, AssignmentImageId stays null while
                // the rank is still filled.
                if (allianceMembership.Type != null)
                {
                    AssignmentImageId = allianceMembership.Type.Value.ToAllianceAssignmentImageId();
                }
            }

            UserName = user.GetDisplayName();
            Thumbnail = new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.None);
            Position = new GlobalPosition(user.PresentWorldId, fieldDetail.Position);
        }

        public int? AllianceMembershipRank
        { get; private set; }

        public int? AssignmentImageId
        { get; private set; }

        public string UserName
        { get; private set; }

        /// <summary>
        /// Typed as object because it holds either a system or a user thumbnail model.
        /// </summary>
        public object Thumbnail
        { get; private set; }

        public GlobalPosition Position
        { get; private set; }
    }

    public class DestinationStatus
    {
        public DestinationStatus(FieldDetail fieldDetail, long capacityRemainder)
        {
            FieldDetail = fieldDetail;
            CapacityRemainder = capacityRemainder;
        }

        public FieldDetail FieldDetail
        { get; private set; }

        public long CapacityRemainder
        { get; private set; }
    }
}
