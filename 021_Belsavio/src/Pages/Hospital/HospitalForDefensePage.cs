/*
 * Hosts the hospital view for defense-soldier repairing. The page hands its own data context to
 * the embedded HospitalPageView during initialization and forwards AwaitReturn to it.
 * HospitalForDefensePageModel supplies the defense-specific texts and parameter codes that
 * HospitalPageModelBase exposes through its overridden properties.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using TaskNavigation;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Hospital
{
	public class HospitalForDefensePage : PageViewBase<MainScene>
	{
		[SerializeField]
		HospitalPageView _hospitalPageBase;

		/// <summary>
		/// Initialization finishes in one step: the inner view gets the same model as this page,
		/// and nothing is awaited.
		/// </summary>
		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_hospitalPageBase.DataContext = DataContext;
			yield break;
		}

		/// <summary>
		/// The returned task is the inner view's, so it completes or cancels exactly as that view's
		/// does.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			return _hospitalPageBase.AwaitReturn(ct);
		}
	}

	public class HospitalForDefensePageModel : HospitalPageModelBase
	{
		string _title;
		string _quantityLabelText;
		ParameterCode _capacityCode;
		ParameterCode _healingSpeedCode;
		string _healingJobFormat;
		string _soldierTypeFormat;

		/// <summary>
		/// Every value is chosen once here, and the overrides below only return the stored fields.
		/// The capacity and speed codes are the defense-soldier repairing ones whatever the healing
		/// type is.
		/// </summary>
		public HospitalForDefensePageModel(HospitalGroupModel groupModel)
			: base(groupModel)
		{
			// DefenseSoldier takes the defense-unit repairing title; every other type takes the
			// event repair title.
			_title = groupModel.InitializingSetting.Type == HealingType.DefenseSoldier
				? I2.Loc.ScriptLocalization.TermDefinition.TitleForDefenseSoldierRepairing
				: I2.Loc.ScriptLocalization.TermDefinition_HospitalForDefensePageModel.EventRepairDefensiveWeapon;
			_quantityLabelText = I2.Loc.ScriptLocalization.TermDefinition.WoundedDefenseSoldier;
			_capacityCode = ParameterCode.DefenseSoldierRepairingCapacity;
			_healingSpeedCode = ParameterCode.DefenseSoldierRepairingSpeed;

			_healingJobFormat = I2.Loc.ScriptLocalization.TermDefinition.Repairing;
			_soldierTypeFormat = I2.Loc.ScriptLocalization.TermDefinition.DefenseSoldier;
		}

		public override string Title { get { return _title; } }
		public override string QuantityLabelText { get { return _quantityLabelText; } }
		public override ParameterCode CapacityCode { get { return _capacityCode; } }
		public override ParameterCode HealingSpeedCode { get { return _healingSpeedCode; } }
		public override string HealingJobFormat { get { return _healingJobFormat; } }
		public override string SoldierTypeFormat { get { return _soldierTypeFormat; } }
	}
}
