/*
 * Backs one entry of the building-creation list with a building outline. It exposes the display
 * texts, a thumbnail asset name and a requirement string that is filled when prerequisite
 * buildings are not yet met. The requirement check runs once in the constructor and again each
 * time the related job reports a change. GetUpgradeDialogModel hands the same outline, related job
 * and repository on to the upgrade dialog that the creation dialog opens when this entry is
 * tapped.
 */
using System;
using System.Linq;
using System.ComponentModel;
using GeneratedCommon.Data;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Models;

namespace Belsavio.Pages.City
{
	/// <summary>
	/// 建物建設コンテントのViewModel
	/// </summary>
	public class CityBuildingCreationContentModel : DisposeOnDetachingBindableBase
	{
		#region Fields

		private readonly INotifyItemChangedItem<JobContentModel> _relatedJob;
		private readonly RequiredRepository _requiredRepository;

		#endregion

		public CityBuildingCreationContentModel(BuildingOutline outline, INotifyItemChangedItem<JobContentModel> relatedJob, RequiredRepository requiredRepository)
		{
			Disposables.Add(relatedJob.Changed.Subscribe(_ => { Update(); }));

			Outline = outline;
			_relatedJob = relatedJob;
			_requiredRepository = requiredRepository;

			CheckUnlock();
		}

		#region Property

		/// <summary>
		/// 建設対象の建物カテゴリ
		/// </summary>
		public BuildingOutline Outline { get; private set; }

		/// <summary>
		/// 表示用の建物名
		/// </summary>
		public string BuildingName { get { return this.Outline.BuildingMaster.Name; } }

		/// <summary>
		/// 表示用の説明
		/// </summary>
		public string Description { get { return this.Outline.BuildingMaster.Description; } }

		/// <summary>
		/// D3 and D2 zero-pad the master id to at least three digits and the first grade's image id
		/// to at least two: master 7 with image 2 gives "00702", master 123 with image 15 gives
		/// "12315".
		/// </summary>
		public string AssetName { get { return String.Format("{0:D3}{1:D2}", this.Outline.MasterId, this.Outline.BuildingMaster.Grades[0].ImageId); } }

		private string _requirement;
		public string Requirement { get { return _requirement; } private set { SetProperty(ref _requirement, value, "Requirement"); } }
		#endregion

		private void CheckUnlock()
		{
			// Only building-type requirements are kept; other requirement kinds in the grade info
			// play no part in locking or in the text.
			var requirements = this.Outline.GradeInfo.GetRequirements().OfType<RequirementBuilding>().ToArray();
			// Casting back to the base Requirement type lets the shared IsEnough check judge the
			// filtered array.
			var isLock = !requirements.Cast<Requirement>().IsEnough();

			// Requirement is assigned only in the locked branch, through SetProperty under the
			// name "Requirement", which is the name the content view's handler switches on to
			// refresh the overlay.
			if (isLock)
			{
				var requirementFormat = I2.Loc.ScriptLocalization.TermDefinition_CityBuildingCreationContentModel.AbleToBuildAfterLevelFormat;
				// Each unmet building requirement becomes one line, its name and grade put into
				// the localized format; two such requirements give two lines joined by a newline.
				Requirement = String.Join("\n", requirements.Select(x => String.Format(requirementFormat, x.Name, x.Grade)).ToArray());
			}
		}

		private void Update()
		{
			CheckUnlock();
		}

		/// <summary>
		/// アップグレードダイアログ用モデルを取得
		/// </summary>
		internal CityBuildingUpgradeDialogModel GetUpgradeDialogModel()
		{
			// Each call builds a new upgrade dialog model from the item holder for this outline.
			return new CityBuildingUpgradeDialogModel(InventoryItemHolder.GetItemHolder(this.Outline), this._relatedJob, _requiredRepository);
		}
	}
}
