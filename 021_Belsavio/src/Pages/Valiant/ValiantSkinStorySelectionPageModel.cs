/*
 * Skin selection for the template chosen in the group model, which need not be the current
 * valiant's template. The original skin is the group's selected skin id. The unread-story ids come
 * from the valiant model's friendship-point story query.
 */
using Belsavio.DataModels;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// キャラストーリースキン選択のページモデル
	/// </summary>
	/// <seealso cref="ValiantSkinSelectionPageModelBase" />
	public class ValiantSkinStorySelectionPageModel : ValiantSkinSelectionPageModelBase
	{
		private ValiantTemplateMaster _templateMaster;

		protected override ValiantTemplateMaster TemplateMaster => _templateMaster;

		protected override int? OriginalSkinTemplateId => _groupModel.SelectedValiantSkinTemplateId;

		public ValiantSkinStorySelectionPageModel(ValiantGroupModel groupModel)
		{
			_groupModel = groupModel;
			var templateMasterIdList = ValiantModel.Repository.Hero.Item.Master.TemplateMasters;
			// First throws InvalidOperationException if the hero's master has no template with the
			// selected id.
			_templateMaster = templateMasterIdList.First(x => x.Id == _groupModel.SelectedValiantTemplateId);
		}

		public override Task ChangeSkinAsync()
		{
			// キャラストーリースキン選択ではスキン変更はありえないので何もしない
			return Task.CompletedTask;
		}

		protected override Task LoadStoryUnreadSkinTemplateIdsAsync()
		{
			return ValiantModel.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(TemplateMaster.Id)
				.OnSuccess(result =>
				{
					_isDefaultSkinStoriesUnread = result.IsDefaultSkinStoriesUnread;
					// The set is replaced, not cleared, and the base class reads it only after
					// this load succeeds.
					_unreadSkinTemplateIds = new System.Collections.Generic.HashSet<int>(result.SkinTemplateIds);
				});
		}
	}
}
