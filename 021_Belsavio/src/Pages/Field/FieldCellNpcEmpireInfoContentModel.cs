/*
 * Carries the NPC empire detail that the info view polls every second, set only in the
 * constructor.
 */
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
	public class FieldCellNpcEmpireInfoContentModel
	{
		public FieldCellNpcEmpireInfoContentModel( FieldDetailNpcEmpire detail )
		{
			this.Detail = detail;
		}
		
		public FieldDetailNpcEmpire				Detail { get; private set; }
	}
}
