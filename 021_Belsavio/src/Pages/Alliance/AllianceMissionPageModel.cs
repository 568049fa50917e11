/*
 * Page model that only keeps the alliance group model given to its constructor and exposes it as
 * GroupModel.
 */
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Alliance
{
    public class AllianceMissionPageModel : DisposeOnDetachingBindableBase
    {
        public AllianceMissionPageModel(AllianceGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        public AllianceGroupModel GroupModel { get; set; }
    }
}
