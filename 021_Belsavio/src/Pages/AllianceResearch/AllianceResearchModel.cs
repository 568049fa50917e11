/*
 * Shared group model for alliance research navigation, with page models for the research menu and
 * the research tree. Each page model keeps a reference back to the group and holds no other data.
 */
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Pages.AllianceResearch
{
    /// <summary>
    ///     同盟研究メニュー表示情報
    /// </summary>
    public class AllianceResearchGroupModel
    {
        public AllianceResearchGroupModel(
            )
        {
        }

        /// <summary>
        /// Each call builds a new page model. Page models are not reused between visits, and any
        /// shared state belongs on the group.
        /// </summary>
        public AllianceResearchPageModel GetAllianceResearch()
        {
            return new AllianceResearchPageModel(this);
        }

        public AllianceResearchTreePageModel GetAllianceResearchTree()
        {
            return new AllianceResearchTreePageModel(this);
        }
    }

    public class AllianceResearchPageModel
    {
        public AllianceResearchPageModel(AllianceResearchGroupModel groupModel)
        {
            GroupModel = groupModel;

        }
        AllianceResearchGroupModel GroupModel { get; set; }
    }
    
    public class AllianceResearchTreePageModel
    {
        public AllianceResearchTreePageModel(AllianceResearchGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        AllianceResearchGroupModel GroupModel { get; set; }
    }

}
