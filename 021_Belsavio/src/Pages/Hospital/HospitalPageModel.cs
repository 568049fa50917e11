/*
 * Supplies the hospital screen's texts and parameter codes, chosen once in the constructor from
 * the group setting's healing type. An Offense-flagged type gets the soldier healing strings and
 * codes, and any other type gets the defense soldier repairing ones. The overriding properties
 * only return the stored values, so changing the setting afterwards does not affect an existing
 * model.
 */
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio.Collections;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using System;
using UniRx;
using UnityEngine.Events;

namespace Belsavio.Pages.Hospital
{
	/// <summary>
	/// 病院/防衛兵修復施設画面のモデルクラスです。
	/// </summary>
	public class HospitalPageModel : HospitalPageModelBase
	{
		#region Fields
		private string _title;
		private string _quantityLabelText;
		private ParameterCode _capacityCode;
		private ParameterCode _healingSpeedCode;
		private string _healingJobFormat;
		private string _soldierTypeFormat;
		#endregion Fields

		#region Constructors

		public HospitalPageModel(HospitalGroupModel groupModel)
			: base(groupModel)
		{
			// Within this branch, only an exact OffenseSoldier match gets TitleForHospital. Every
			// other type here takes the EventHospital title but keeps the same label, codes and
			// formats.
			if (HealingTypeExtensions.HasFlag(groupModel.InitializingSetting.Type, HealingType.Offense))
			{
				_title = groupModel.InitializingSetting.Type == HealingType.OffenseSoldier ? I2.Loc.ScriptLocalization.TermDefinition.TitleForHospital : I2.Loc.ScriptLocalization.TermDefinition_HospitalPageModel.EventHospital;
				_quantityLabelText = I2.Loc.ScriptLocalization.TermDefinition.WoundedSoldier;
				_capacityCode = ParameterCode.SoldierHealingCapacity;
				_healingSpeedCode = ParameterCode.SoldierHealingSpeed;
				_healingJobFormat = I2.Loc.ScriptLocalization.TermDefinition.Heal;
				_soldierTypeFormat = I2.Loc.ScriptLocalization.TermDefinition.Soldier;
			}
			else
			{
				// Likewise, only DefenseSoldier gets the defense soldier repairing title. Any
				// other non-offense type uses the defensive weapon repair event title with the
				// same defense codes and formats.
				_title = groupModel.InitializingSetting.Type == HealingType.DefenseSoldier ? I2.Loc.ScriptLocalization.TermDefinition.TitleForDefenseSoldierRepairing : I2.Loc.ScriptLocalization.TermDefinition_HospitalForDefensePageModel.EventRepairDefensiveWeapon;
				_quantityLabelText = I2.Loc.ScriptLocalization.TermDefinition.WoundedDefenseSoldier;
				_capacityCode = ParameterCode.DefenseSoldierRepairingCapacity;
				_healingSpeedCode = ParameterCode.DefenseSoldierRepairingSpeed;
				_healingJobFormat = I2.Loc.ScriptLocalization.TermDefinition.Repairing;
				_soldierTypeFormat = I2.Loc.ScriptLocalization.TermDefinition.DefenseSoldier;
			}
		}

		#endregion Constructors

		#region Properties

		public override string Title { get { return _title; } }
		public override string QuantityLabelText { get { return _quantityLabelText; } }
		public override ParameterCode CapacityCode { get { return _capacityCode; } }
		public override ParameterCode HealingSpeedCode { get { return _healingSpeedCode; } }
		public override string HealingJobFormat { get { return _healingJobFormat; } }
		public override string SoldierTypeFormat { get { return _soldierTypeFormat; } }

		#endregion Properties
	}
}
