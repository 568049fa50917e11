using WelneLio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using Belsavio.Common.Profile;

namespace Belsavio.Pages.Field
{
    public class FieldWarTraceDialogModel
    {
        public FieldWarTraceDialogModel(FieldDetailWarTrace warTrace, UserOutline loser, int victorWarResultPercentage, int loserWarResultPercentage, bool isColosseum)
        {
            var victor = warTrace.Victor == null ? (IUserThumbnailContentModel)new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.MissingUser) : new UserThumbnailContentModel(warTrace.Victor, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            this.Victor = victor;
            var loserModel = loser == null ? (IUserThumbnailContentModel)new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.MissingUser) : new UserThumbnailContentModel(loser, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            this.Loser = loserModel;
            this.VictorWarResultPercentage = victorWarResultPercentage;
            this.LoserWarResultPercentage = loserWarResultPercentage;
            this.IsColosseum = isColosseum;
        }

        public IUserThumbnailContentModel Victor { get; private set; }

        public IUserThumbnailContentModel Loser { get; private set; }

        public int VictorWarResultPercentage { get; private set; }

        public int LoserWarResultPercentage { get; private set; }

        public bool IsColosseum { get; private set; }
    }
}
