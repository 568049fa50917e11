/*
 * Builds a confirmation dialog model for field boss auto-repeat attacks, with a fixed localized
 * Confirm title spaced by 10, button mode and left-aligned text.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;

using Belsavio.Models;
using I2.Loc;

namespace Belsavio.Pages.Field
{
	public class FieldBossAutoRepeatAttackConfirmDialogModel : CommonDialogModel
	{
		public FieldBossAutoRepeatAttackConfirmDialogModel(string description, IEnumerable<string> buttonLabels)
		: base(
			ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10),
			description,
			CommonDialogMode.UseButton,
			buttonLabels,
			TextAlignment.Left)
		{
		}
	}
}
