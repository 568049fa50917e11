/*
 * Skin selection for the hero's current valiant. It applies the selected skin through ValiantModel
 * and raises SelectedContent on success. Story-unread data is never loaded here, so every unread
 * flag ends up false.
 */
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// ヒーロースキン選択のページモデル
	/// </summary>
	/// <seealso cref="ValiantSkinSelectionPageModelBase" />
	public class ValiantSkinHeroSelectionPageModel : ValiantSkinSelectionPageModelBase
	{
		public ValiantSkinHeroSelectionPageModel(ValiantGroupModel groupModel)
		{
			_groupModel = groupModel;
		}

		public override Task ChangeSkinAsync()
		{
			return ValiantModel.ChangeSkinAsync(SelectedContent.Id)
				.OnSuccess(() => OnPropertyChanged(nameof(SelectedContent)));
		}

		protected override Task LoadStoryUnreadSkinTemplateIdsAsync()
		{
			_isDefaultSkinStoriesUnread = false;
			_unreadSkinTemplateIds.Clear();
			return Task.CompletedTask;
		}
	}
}
