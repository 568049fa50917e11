using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// The recruitment settings of the player's alliance, read from its detail; Invalidate takes the updated detail.
	/// </summary>
	public class AllianceRecruitmentRecommendationContentModel
	{
		AllianceDetail _detail;

		public AllianceRecruitmentRecommendationContentModel(AllianceDetail detail)
		{
			_detail = detail;
		}

		public void Invalidate(AllianceDetail detail)
		{
			_detail = detail;
		}

		public string RecruitmentComment
		{
			get { return _detail.Outline.RecruitmentComment; }
		}

		public bool RequiresApproval
		{
			get { return _detail.Outline.RequiresApproval == true; }
		}

		public bool IsRecommended
		{
			get { return _detail.IsRecommended == true; }
		}
	}
}
