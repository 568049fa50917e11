/*
 * Stores the alliance group model passed to its constructor and exposes no members.
 */
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
	public class AllianceReinforcementPageModel
	{
		public AllianceReinforcementPageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		AllianceGroupModel GroupModel { get; set; }
	}
}
