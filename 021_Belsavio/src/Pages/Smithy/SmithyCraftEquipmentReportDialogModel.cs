/*
 * Holds what the craft report dialog shows for one equipment. The public constructor takes its
 * values from a craft info and makes the report receivable whenever a SmithyModel is given. The
 * protected constructor builds a view-only report with an acquisition message, leaving SmithyInfo,
 * Enhancer and Receivable at their defaults.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;
using WelneLio;
using TaskStateMachine;

namespace Belsavio.Pages.Smithy
{
	using Equipment = Belsavio.DataModels.Equipment;

	public class SmithyCraftEquipmentReportDialogModel : SmithyReportDialogModelBase
	{
		public Equipment Equipment { get; private set; }

		public DataModels.Enhancer Enhancer { get; private set; }

		public AbilityContentModel[] InstanceAbilityContentModel { get; private set; }

		public string Date { get; private set; }

		public bool Receivable { get; private set; }

		private readonly SmithyModel _model;

		public SmithyCraftEquipmentReportDialogModel(SmithyModel model, SmithyInfoCraft info)
		{
			_model = model;
			SmithyInfo = info;
			Equipment = info.Equipment;
			Enhancer = info.Enhancer;
			// A missing acquired date shows as an empty string.
			Date = info.AcquiredDate != null ? info.AcquiredDate.Value.Format() : String.Empty;
			// The dialog uses this flag to choose between the animated receive path and the plain
			// close path.
			Receivable = model != null;
			
			var abilityContentModels = Equipment.CreateAbilityContentModels(AbilityAggregationTarget.InstanceAbility);
			InstanceAbilityContentModel = abilityContentModels.ToArray();
		}

		public Task ReceiveCraftedEquipmentAsync()
		{
			// Without a model nothing is acquired, and the returned task is already complete.
			if (_model == null)
				return Task.CompletedTask;
			return _model.AcquireCraftedEquipmentAsync(Equipment.Id, Equipment.MasterId, Equipment.Grade);
		}

		/// <summary>
		/// A report of an equipment already received, opened only for viewing, with the message of what was
		/// acquired.
		/// </summary>
		protected SmithyCraftEquipmentReportDialogModel(Equipment equipment, DateTimeOffset acquiredDate, Belsavio.Common.AcquisitionMessageDialogModel acquisitionMessage)
		{
			Equipment = equipment;
			Date = acquiredDate.Format();
			InstanceAbilityContentModel = Equipment.CreateAbilityContentModels(AbilityAggregationTarget.InstanceAbility).ToArray();
			AcquisitionMessage = acquisitionMessage;
		}

		public Belsavio.Common.AcquisitionMessageDialogModel AcquisitionMessage { get; private set; }
	}
}
