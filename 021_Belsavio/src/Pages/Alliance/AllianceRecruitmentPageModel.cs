/*
 * Backs the recruitment settings page of the player's own alliance. The constructor wraps the
 * current detail in a content model and subscribes to detail updates. Each update replaces the
 * held detail, invalidates the content model with it and re-announces RequiresApproval and
 * IsRecommended. The three update methods only forward edits to the group model and change no
 * local state.
 */
using System;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
	public class AllianceRecruitmentPageModel : DisposeOnDetachingBindableBase
	{
		public AllianceDetail _detail;

		public AllianceRecruitmentPageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
			_detail = GroupModel.MyAllianceDetail.Item;

			ContentModel = new AllianceRecruitmentRecommendationContentModel(_detail);

			// Subscribed in the constructor rather than on attach; the subscription is added to
			// Disposables.
			Disposables.Add(
				groupModel.MyAllianceDetail.ItemUpdated().Subscribe(detail =>
				{
					_detail = detail;
					ContentModel.Invalidate(detail);
					OnPropertyChanged("RequiresApproval");
					OnPropertyChanged("IsRecommended");
				})
			);
		}

		AllianceGroupModel GroupModel { get; set; }
		public AllianceRecruitmentRecommendationContentModel ContentModel { get; private set; }

		public string RecruitmentComment
		{
			get { return ContentModel.RecruitmentComment; }
		}

		public bool RequiresApproval
		{
			get { return ContentModel.RequiresApproval; }
		}

		public bool IsRecommended
		{
			get { return ContentModel.IsRecommended; }
		}

		public Task UpdateRequiresApprovalAsync(bool requiresApproval)
		{
			return GroupModel.UpdateRequiresApprovalAsync(requiresApproval);
		}

		public Task UpdateRecommendationAsync(bool isRecommended)
		{
			return GroupModel.UpdateRecommendationAsync(isRecommended);
		}

		public Task UpdateRecruitmentCommentAsync(string recruitmentComment)
		{
			return GroupModel.UpdateRecruitmentCommentAsync(recruitmentComment);
		}
	}
}
