/*
 * Declares an empty confirmation dialog, bound by its attribute to the auto-repeat boss attack
 * model.
 */
using WelneLio;
using WelneLio.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using System.Reactive;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
	[DataContextType (typeof(FieldBossAutoRepeatAttackConfirmDialogModel))]
	public class FieldBossAutoRepeatAttackConfirmDialog : CommonDialog
	{
	}
}
