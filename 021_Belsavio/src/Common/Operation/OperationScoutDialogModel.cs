/*
 * Builds the scout confirmation model from a field detail dialog model. The constructor runs a
 * fixed chain of checks, and the first one that fails sets Note to its localized reason and
 * CanScout to false. When every check passes, CanScout is true and Note is empty or holds
 * non-blocking warnings about the player's barrier or the central area. Position, Name, time and
 * cost are read live from the field model on each access. ExecuteFieldAttackAsync then turns
 * CanScout into a Success or Failure result.
 */
using WelneLio.ComponentModel;
using Belsavio.Pages.Field;
using Belsavio.DataModels;
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Common.Operation
{
	public class OperationScoutDialogModel : DisposeOnDetachingBindableBase
	{
		FieldDetailDialogModel _dialogModel;

		public OperationScoutDialogModel(FieldDetailDialogModel vm)
		{
			_dialogModel = vm;

			// Computed up front but only consulted when the scout ability exists, so a missing
			// ability is reported first.
			var validation = vm.Scout.ValidateScout();
			// The order of this chain decides which reason is shown: a target that is both
			// protected and beyond march range reports protection, not distance.
			if (!vm.Scout.HasScoutAbility)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutUntilCompletingScoutResearch, false);
			}
			else if (validation != FieldDetailScoutProperTargetValidation.None)
			{
				// A validation value not handled by these cases calls no Initialize, leaving Note
				// null and CanScout false.
				switch (validation)
				{
					case FieldDetailScoutProperTargetValidation.SelfOrAllied:
						Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutYourselfOrAllianceMember, false);
						break;
					case FieldDetailScoutProperTargetValidation.Protected:
						Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutBecauseOfProtection, false);
						break;
					case FieldDetailScoutProperTargetValidation.Dominated:
						Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutBecauseItAlreadyHasBeenDominated, false);
						break;
					case FieldDetailScoutProperTargetValidation.TooFarAwayFromCrystalCastle:
						Initialize(string.Format(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutTowerFromOutsideOfCentralFormat,
												 vm.World.GetCrystalCastleName()), false);
						break;
				}
			}
			else if (vm.IsMarchMax)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.MarchCountHasReachedMax, false);
			}
			else if (vm.IsBarriered || vm.IsNoWar)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannoutScoutBecauseItHasShieldBarrier, false);
			}
			else if (vm.Detail != null && vm.Detail.IsSameWorldUserInUniversalWar)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutBecauseOfSameWorldUserInUniversalWar, false);
			}
			else if (vm.HasProtectionJob)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannotScoutBecauseOfProtection, false);
			}
			else if (vm.IsTooFarToMarch)
			{
				var note = string.Format(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.CannoutScoutBecauseOfTheDistanceMaxMarchDistanceIsFormat,
										 vm.MaxMarchDistance);
				Initialize(note, false);

			}
			else if (!vm.Scout.HasEnoughCost)
			{
				Initialize(I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.NotEnoughCoinForScout, false);
			}
			else if (vm.HasPlayerBarrier || vm.IntersectsTeleportAreas)
			{
				var note = I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.ShieldBarrierWillBeDeactivatedIfYouScout;
				var centralNote = I2.Loc.ScriptLocalization.TermDefinition_OperationScoutDialog.MarchSpeedWillBeSlowerThanUsualInTheCentral;
				var builder = new StringBuilder();
				if (vm.HasPlayerBarrier)
					builder.AppendLine(note);
				if (vm.IntersectsTeleportAreas)
					builder.AppendLine(centralNote);
				Initialize(builder.ToString(), true);
				// Once the player's barrier is gone, the note is rebuilt without the barrier
				// warning: only the central note, or empty. CanScout stays true. The subscription
				// is released with the model's disposables.
				Disposables.Add(vm.PlayerBarrierHolder.Changed.Subscribe(x =>
				{
					if (x.Item == null)
					{
						if (vm.IntersectsTeleportAreas)
							Initialize(centralNote, true);
						else
							Initialize(string.Empty, true);
					}
				}));
			}
			else
			{
				var note = string.Empty;
				Initialize(note, true);
			}
		}

		public PositionIndex Position { get { return _dialogModel.Position; } }

		public string Name
		{
			get
			{
				return _dialogModel.Detail.Format();
			}
		}

		public TimeSpan RequiredTime { get { return _dialogModel.Scout.RequiredTime; } }

		public string Note { get; private set; }

		public long Cost { get { return _dialogModel.Scout.ScoutCost.Value; } }

		public ParameterCode Code { get { return _dialogModel.Scout.ScoutCost.Code; } }

		public bool CanScout { get; private set; }

		/// <summary>
		/// Sets the note and the flag together, so every branch leaves them consistent.
		/// </summary>
		void Initialize(string note, bool canScout)
		{
			Note = note;
			CanScout = canScout;
		}

		/// <summary>
		/// Null until ExecuteFieldAttackAsync has run.
		/// </summary>
		public ScoutResult? Result { get; private set; }

		/// <summary>
		/// Decides the scout from the checks made in the constructor: Success when it may go,
		/// Failure otherwise. The march itself is sent by the field once its dialog closes with
		/// FieldTransition.Scout.
		/// </summary>
		public Task ExecuteFieldAttackAsync(CancellationToken ct)
		{
			// Any blocking check in the constructor gives Failure here; a scout that passed all of
			// them gives Success.
			Result = new ScoutResult(CanScout ? ScoutType.Success : ScoutType.Failure);
			return Task.CompletedTask;
		}
	}
}
