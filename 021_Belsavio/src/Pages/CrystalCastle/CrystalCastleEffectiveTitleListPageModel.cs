/*
 * Backs the effective title list page of a crystal castle group. LoadAsync fetches the current
 * holders for the group's world and pairs each ordered title master with its holder to fill
 * Contents. The model also picks a background by world type and builds detail dialog models whose
 * change permission comes from the group's dominating-alliance leader flag.
 * SelectEffectiveTitleAsync writes the chosen title id into the shared group model, where the user
 * selection page reads it.
 */
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleEffectiveTitleListPageModel : BindableBase, IBackgroundName
    {
        private NotifyRecord _value;

        public CrystalCastleEffectiveTitleListPageModel(CrystalCastleGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        private struct NotifyRecord
        {
            public CrystalCastleEffectiveTitleContentModel[] Contents;
        }

        #region property

        string IBackgroundName.BackgroundName
        {
            get
            {
                // Colosseum worlds get their own background; Normal and any other world type use
                // the default list background.
                switch (GroupModel.World.WorldType)
                {
                    case WorldType.Normal:
                    default:
                        return AssetManagerExtensions.CustomBackgroundNames.CrystalCastleEffectiveTitleListPage.ToString();
                    case WorldType.Colosseum:
                        return AssetManagerExtensions.CustomBackgroundNames.CrystalCastleEffectiveTitleListPageColosseum.ToString();
                }
            }
        }

        public CrystalCastleEffectiveTitleContentModel[] Contents
        {
            get { return _value.Contents; }
            set { SetProperty(ref _value.Contents, value, ContentsProperty); }
        }
        static readonly System.ComponentModel.PropertyChangedEventArgs ContentsProperty = new System.ComponentModel.PropertyChangedEventArgs("Contents");

        private CrystalCastleGroupModel GroupModel { get; set; }
        #endregion

        #region 公開関数

        public Task LoadAsync()
        {
            int worldId = GroupModel.World.Id;

            // On success, Contents is replaced as a whole; ToArray evaluates the lazy projection
            // once, so the holder search does not run again on each read.
            return GroupModel.AllianceModel.GetEffectiveTitleHoldersAsync(worldId).OnSuccess(r => Contents = ToEffectiveTitleContentModel(GroupModel.Masters.OrderedEffectiveTitles, r.Outlines).ToArray());
        }

        #endregion

        #region 非公開関数

        IEnumerable<CrystalCastleEffectiveTitleContentModel> ToEffectiveTitleContentModel(IEnumerable<EffectiveTitleMaster> effectiveTitles, IEnumerable<UserOutlineForWorldSearch> users)
        {
            // One content entry per title, in master order; a title with no holder gets a null
            // user.
            return effectiveTitles.Select(master =>
            {
                // The first outline carrying this title id wins. For example, if two outlines both
                // name title 3, only the first one in the result is shown.
                var user = users.FirstOrDefault(u => u.Outline.EffectiveTitleMasterId == master.Id
                    && u.Outline.EffectiveTitleMasterId.HasValue);
                return new CrystalCastleEffectiveTitleContentModel(master, user);
            });
        }

        public EffectiveTitleDetailDialogModel CreateEffectiveTitleDetailDialogModel(EffectiveTitleMaster master, UserOutlineForWorldSearch titleHolder)
        {
            // The same flag as CanChangeEffectiveTitle, so both ways of building the dialog agree
            // when not read-only.
            bool canChange = GroupModel.IsDominationAllianceLeader;
            return new EffectiveTitleDetailDialogModel(master, titleHolder, canChange);
        }

        internal bool CanChangeEffectiveTitle => GroupModel.IsDominationAllianceLeader;

        /// <summary>
        /// Sets the title the user selection page grants.
        /// </summary>
        public Task SelectEffectiveTitleAsync(EffectiveTitleMaster master)
        {
            // Only records the id on the shared group model; nothing is sent, so the task is
            // already complete.
            GroupModel.SelectedTitleId = master.Id;
            return Task.CompletedTask;
        }

        #endregion
    }
}
