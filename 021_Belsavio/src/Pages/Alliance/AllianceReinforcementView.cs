/*
 * Empty view that derives from CommonView and adds no behaviour.
 */
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceReinforcementView : WelneLio.UI.Controls.CommonView
	{
		public AllianceReinforcementView()
		{
		}
	}
}
