/*
 * Holds the building-creation dialog's data: one content model per given outline, each sharing the
 * city model's related job and required repository, plus whether the dialog is for the city or the
 * outskirts.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using WelneLio;
using WelneLio.Inventories;
using I2.Loc;

namespace Belsavio.Pages.City
{
	/// <summary>
	/// 都市内建物建設ダイアログのViewModel
	/// </summary>
	public class CityBuildingCreationDialogModel
	{
		public CityBuildingCreationDialogModel(IEnumerable<BuildingOutline> outlines, CityModel model, bool isInside)
		{
			// ToArray creates the content models once, here, so every later read of the property
			// returns the same instances and their subscriptions.
			CreatableBuildingViewModels = outlines.Select(o => new CityBuildingCreationContentModel(o, model.RelatedJob, model.RequiredRepository)).ToArray();
			IsInside = isInside;
		}

		public IEnumerable<CityBuildingCreationContentModel> CreatableBuildingViewModels { get; private set; }

		public bool IsInside { get; private set; }
	}
}
