/*
 * Lists the choices a confirmation dialog about equipment capacity can return when it closes:
 * dismissing it, extending the capacity, or selling.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using TaskStateMachine;
using Belsavio.Common;
using Belsavio.Models;
using Belsavio.Terms;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Smithy
{
	public enum	ConfirmationEquipmentCapacityDialogMenuResult
	{
		Close,
		Extend,
		Sell,
	}
}
