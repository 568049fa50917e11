/*
 * Backs the page where the selected title is granted to a user. The constructor finds the title
 * whose id the shared group model holds as selected and shows its icon and description.
 * GetUserOutlineAsync searches users by name in the player's present world and fills Contents with
 * the results, leaving out the viewer. Both GiveEffectiveTitleAsync overloads send a grant for
 * that same selected id. SelectedTitleId must be set on the group model before this page model is
 * built.
 */
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio;
using Belsavio.DataModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleEffectiveTitleUserSelectionPageModel : BindableBase
    {
        private NotifyRecord _value;

        public CrystalCastleEffectiveTitleUserSelectionPageModel(CrystalCastleGroupModel groupModel)
        {
            GroupModel = groupModel;
            // If no master matches SelectedTitleId, this is null and the next line throws.
            EffectiveTitleMaster = GroupModel.Masters.EffectiveTitles.FirstOrDefault(x => x.Id == GroupModel.SelectedTitleId);
            ImageId = EffectiveTitleMaster.ImageId;
            TitleDescription = EffectiveTitleMaster.Description;
        }

        private struct NotifyRecord
        {
            public int ImageId;
            public string TitleDescription;
            public CrystalCastleEffectiveTitleUserSelectionContentModel[] Contents;
        }

        #region プロパティ

        public int ImageId
        {
            get { return _value.ImageId; }
            set { SetProperty(ref _value.ImageId, value, ImageIdProperty); }
        }
        static readonly System.ComponentModel.PropertyChangedEventArgs ImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ImageId");

        public string TitleDescription
        {
            get { return _value.TitleDescription; }
            set { SetProperty(ref _value.TitleDescription, value, TitleDescriptionProperty); }
        }
        static readonly System.ComponentModel.PropertyChangedEventArgs TitleDescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("TitleDescription");

        public CrystalCastleEffectiveTitleUserSelectionContentModel[] Contents
        {
            get { return _value.Contents; }
            set { SetProperty(ref _value.Contents, value, ContentsProperty); }
        }
        static readonly System.ComponentModel.PropertyChangedEventArgs ContentsProperty = new System.ComponentModel.PropertyChangedEventArgs("Contents");

        private CrystalCastleGroupModel GroupModel { get; set; }

        public EffectiveTitleMaster EffectiveTitleMaster { get; private set; }

        #endregion

        #region 非公開関数

        IEnumerable<CrystalCastleEffectiveTitleUserSelectionContentModel> ToContentModels(UserOutlineForWorldSearch[] users)
        {
            // The viewer's own outline is filtered out, so a user cannot pick themselves.
            return users
                .EmptyIfNull()
                .Where(x => x.Outline.Relationship != UserRelationship.Self)
                .Select(user =>
                {
                    return new CrystalCastleEffectiveTitleUserSelectionContentModel(user, false);
                });
        }

        #endregion

        #region 公開関数

        public Task GetUserOutlineAsync(string username)
        {
            // The search uses the player's present world id, not the group's World.Id that the
            // list page uses.
            int worldId = GroupModel.AllianceModel.Player.Item.PresentWorldId;

            return GroupModel.ProfileModel.GetUserOutlineFromWorldAsync(worldId, username)
                .OnSuccess(result =>
                {
                    // Each search replaces Contents as a whole instead of appending to it.
                    Contents = ToContentModels(result.Users).ToArray();
                });
        }

        public Task GiveEffectiveTitleAsync(int userId)
        {
            // Grants by a raw user id, with no cancellation token.
            return GroupModel.AllianceModel.GiveEffectiveTitleAsync(userId, GroupModel.SelectedTitleId);
        }

        /// <summary>
        /// Grants the selected title to the chosen user of the search results.
        /// </summary>
        public Task GiveEffectiveTitleAsync(System.Threading.CancellationToken ct, UserOutlineForWorldSearch user)
        {
            // Takes the user id from the outline and passes the token on with the grant request.
            return GroupModel.AllianceModel.GiveEffectiveTitleAsync(user.Outline.Id, GroupModel.SelectedTitleId, ct);
        }

        #endregion
    }
}
