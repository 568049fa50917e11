/*
 * Computes the values that the redraw confirmation dialog displays, once, at construction time.
 * None of the properties raise change notifications.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	public class SmithyAdditionalRedrawConfirmationDialogModel : DisposeOnDetachingBindableBase
	{
		public SmithyAdditionalRedrawConfirmationDialogModel(DataModels.Equipment equipment, int cost, SyncRepository repository, ValiantModel valiantModel, AbilityContentModel[] additionalRedrawAbilityCandidates)
		{
			// Reads the player's current coin and the indexed valiant's level from the
			// repositories.
			var currentCoin = repository.Current.GetCurrentIncrement((ParameterCode)ResourceType.Coin);
			var valiant = valiantModel.GetIndexedValiant().Item;
			var level = valiant.Level;

			Equipment = equipment;
			CurrentCoin = currentCoin;
			// A current coin of 1000 and a cost of 300 gives 700. A cost above the balance gives a
			// negative value, which is not clamped.
			ResultCoin = currentCoin - cost;
			// A required level of 30 against a valiant level of 25 sets this to true. Equal levels
			// give false.
			LacksToRedraw = (Equipment.RequiredLevel > level);
			AdditionalRedrawAbilityCandidates = additionalRedrawAbilityCandidates;
		}

		public DataModels.Equipment Equipment { get; private set; }
		public long CurrentCoin { get; private set; }
		public long ResultCoin { get; private set; }
		/// <summary>
		/// Never assigned here, so it stays null.
		/// </summary>
		public string CautionText { get; private set; }
		public bool LacksToRedraw { get; private set; }
		public AbilityContentModel[] AdditionalRedrawAbilityCandidates { get; private set; }
	}
}
