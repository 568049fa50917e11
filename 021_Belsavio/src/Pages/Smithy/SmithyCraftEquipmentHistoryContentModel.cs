/*
 * Turns one smithy history record into display data for a history list row. The constructor copies
 * the record's equipment and acquisition time and builds a localized message line, and
 * CreateDialogModel later reopens the same record as a report dialog. Both the message and the
 * dialog choice branch on the record's Discriminator and cast the record to the matching subtype.
 */
using System;
using Belsavio.DataModels;
using System.Linq;
using I2.Loc;

namespace Belsavio.Pages.Smithy
{
	public class SmithyCraftEquipmentHistoryContentModel
	{
		public SmithyCraftEquipmentHistoryContentModel(SmithyInfo craftedEquipment)
		{
            SmithyInfo = craftedEquipment;
			Equipment = craftedEquipment.Equipment;
			// Value is read directly, so a record with no acquired date makes the constructor
			// throw.
			AcquiredDate = craftedEquipment.AcquiredDate.Value;
			Message = GetMessage(craftedEquipment);
		}

		public SmithyInfo SmithyInfo { get; private set; }
		public Belsavio.DataModels.Equipment Equipment { get; private set; }
		public DateTimeOffset AcquiredDate { get; private set; }
		public string Message { get; private set; }


		string GetMessage(SmithyInfo info)
		{
			// ヒストリー内容分岐
			switch (info.Discriminator)
			{
				case SmithyInfoType.Craft:

					var craft = (SmithyInfoCraft)info;
					// The checks run in order (awakened ability, then enhancer card, then great
					// success), and the first match wins. A craft that matches none of them breaks
					// out of the switch and gets an empty message.
					if (craft.InstanceAbilityDramaMasterId != null)
					{
						// First() takes the first ability model of the equipment and throws if the
						// equipment yields none.
						var instanceAbility = info.Equipment.CreateAbilityContentModels(AbilityAggregationTarget.Equipment).First();
						return string.Format(ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryContent.AwakenObtainedFormat, instanceAbility.Name, instanceAbility.FormattedValue);
					}
					// 強化カード
					if (craft.Enhancer != null)
					{
						// 昇華カード：Name,製作
						return string.Format(ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryContent.FoundCardObtainedFormat, craft.Enhancer.Name);
					}
					// 製作大成功
					if (craft.IsGreatSuccess == true)
					{
						// グレード情報：Grade
						return string.Format(ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryContent.BigSuccessEquipmentWithGradeCompletedFormat, info.Equipment.Grade.FormatGrade());
					}
					break;
				case SmithyInfoType.InstanceAbilityRedraw:

					var redraw = (SmithyInfoInstanceAbilityRedraw)info;
					return string.Format(ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryContent.SelectedFormat, redraw.SelectedInstanceAbilityDisplay.Format());
			}
			return string.Empty;
		}


		/// <summary>
		/// Any discriminator other than Craft or InstanceAbilityRedraw returns null, so callers
		/// must check for null before opening a dialog.
		/// </summary>
		public SmithyReportDialogModelBase CreateDialogModel()
		{
			switch (SmithyInfo.Discriminator)
			{
				case SmithyInfoType.Craft:
					return new SmithyCraftEquipmentReportDialogModel(null, (SmithyInfoCraft)SmithyInfo);
				case SmithyInfoType.InstanceAbilityRedraw:
					return new SmithyRedrawInstanceAbilityReportDialogModel(null, (SmithyInfoInstanceAbilityRedraw)SmithyInfo);
			}
			return null;
		}
	}
}
