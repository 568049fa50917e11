/*
 * Decides from the player's option settings whether a gold price is high enough to ask the player
 * to confirm it.
 */
using Belsavio.DataModels;
using I2.Loc;
using Belsavio.Models;
using WelneLio;
using WelneLio.UI.Controls;
using TaskInteraction;
using UnityEngine;
using UniRx;
using WelneLio.Unity;

namespace Belsavio.Common
{
	public class GoldConsumptionDialogManager
	{
		public GoldConsumptionDialogManager(OptionModel option)
		{
			Option = option;
		}

		public OptionModel Option { get; private set; }

		public bool IsConfirmable(long price)
		{
			// Zero or negative prices never need confirming; with a threshold of 500, a price of
			// 499 gives false and 500 gives true.
			return 0 < price && price >= this.Option.ChargeCoinConsumptionWarningThreshold;
		}
	}
}
