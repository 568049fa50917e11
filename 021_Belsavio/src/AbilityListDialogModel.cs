/*
 * Holds the fixed data for AbilityListDialog. The constructor stores the title and description,
 * wraps each AbilityDisplay in an AbilityContentModel, and keeps the optional item description.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio
{
	public class AbilityListDialogModel : DisposeOnDetachingBindableBase
	{
		public string Title { get; private set; }
		public string Description { get; private set; }
		public AbilityContentModel[] AbilityContentModels { get; private set; }
		public string ItemDescription { get; private set; }

		public AbilityListDialogModel(string title, string description, IEnumerable<AbilityDisplay> abilities, string itemDescription = null)
		{
			Title = title;
			Description = description;
			// The abilities sequence is enumerated once, here. A null sequence makes Select throw.
			AbilityContentModels = abilities.Select(x => new AbilityContentModel(x)).ToArray();
			ItemDescription = itemDescription;
		}
	}
}
