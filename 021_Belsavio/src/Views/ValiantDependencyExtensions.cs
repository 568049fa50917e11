/*
 * Converts a valiant dependency's condition into a localized message explaining why a purchase is
 * denied, or returns null when nothing blocks it.
 */
using Belsavio.DataModels;

namespace Belsavio.Views
{
	public static class ValiantDependencyExtensions
	{
		public static string GetValiantDependencyUnsolvedMessage(this IValiantDependency valiantDependency, ValiantRepository repository, System.Collections.Generic.IEnumerable<RewardPlan> rewards)
		{
			// A null dependency gives null, which callers cannot tell apart from the Enough
			// result.
			if(valiantDependency == null) return null;

			var condition = valiantDependency.GetCondition(repository, rewards);
			switch(condition)
			{
				case Belsavio.DataModels.ValiantDependencyExtensions.ValiantDependencyCondition.TemplateLocked:
					return string.Format(I2.Loc.ScriptLocalization.TermDefinition.PurchaseItemDeniedBecauseOfValiantLockedFormat, valiantDependency.TemplateMaster.DefaultName);
				case Belsavio.DataModels.ValiantDependencyExtensions.ValiantDependencyCondition.SkinTemplateLocked:
					// When the skin template has an override template, the message names that
					// override; otherwise it falls back to the template master's default name.
					return string.Format(I2.Loc.ScriptLocalization.TermDefinition.PurchaseItemDeniedBecauseOfValiantLockedFormat, valiantDependency.SkinTemplate.OverrideTemplate?.DefaultName ?? valiantDependency.TemplateMaster.DefaultName);
				// Enough and unknown conditions produce no message.
				case Belsavio.DataModels.ValiantDependencyExtensions.ValiantDependencyCondition.Enough:
				default:
					break;
			}

			return null;
		}
	}
}
