/*
 * Wraps one operation for display and lets the player recall a reinforcement through a soldier
 * model. OperationContentResult pairs an optional job id with a position. Most properties read
 * straight from the wrapped operation on each access, so they follow changes to that object. The
 * hero thumbnail for the first valiant is built once, in the constructor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using SystemAsync;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.Inventories;
using TaskStateMachine;
using TaskInteraction;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Common;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.Hero;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Operation
{
	public class	OperationContentResult
	{
		public int?			JobId;
		public Position		Position;
	}
}

public class OperationContentModel
{
	private Belsavio.DataModels.Operation		_operation;
    private SoldierModel _soldierModel;

    //--------------------------------------------------------
    //	LifeCycle
    //--------------------------------------------------------

    public OperationContentModel(SoldierModel model, Belsavio.DataModels.Operation operation)
    {
        // With a null operation the constructor stops here and leaves the soldier model, the
        // operation and Valiant unset.
        if (operation == null) { return; }
        _soldierModel = model;
        _operation = operation;
		// Only the first valiant gets a thumbnail; a null or empty list leaves Valiant null.
		var		valiant	= _operation.Valiants?.FirstOrDefault();
		this.Valiant	= (valiant != null)? new HeroThumbnailContentModel(valiant, null, true, false): null;
    }
    // ----------------------------------------------------
    //		Properties
    // ----------------------------------------------------
    public OperationType OperationType { get { return _operation.Type; } }
    public string OperationText { get { return _operation.Format(); } }
	public HeroThumbnailContentModel		Valiant			{ get; private set; }
	public IEnumerable<Soldier>				Soldiers		=> _operation.Soldiers;
	public IEnumerable<ValiantOutline>		Valiants		=> _operation.Valiants;
    public long SoldierQuantity { get { return _operation.SoldierQuantity; } }
    public Position Destination { get { return _operation.Destination; } }
    public int? JobId { get { return _operation.JobId; } }
    public int? ReinforcementId { get { return _operation.ReinforcementId; } }
    public string RemainderTime
    {
        get
        {
            // With no job, or for a barbarian camp, the countdown shows as "--:--"; Progress
            // follows the same two rules and returns 0 instead.
            if (_operation.Job == null) return "--:--";
            if (_operation.Type == OperationType.BarbarianCamp) return "--:--";
            return _operation.Job.RemainderTime.Format();
        }
    }
    public float Progress
    {
        get
        {
            if (_operation.Job == null) return 0f;
            if (_operation.Type == OperationType.BarbarianCamp) return 0f;
            return _operation.Job.Progress;
        }
    }

    public Job Job { get { return _operation.Job; } }

    public Task GoBackReinforcementAsync()
    {
        // Without a reinforcement id nothing is sent, and a completed task is returned so callers
        // can still await it.
        if (ReinforcementId == null) return Task.CompletedTask;
        return _soldierModel.GoBackReinforcement((int)ReinforcementId);
    }
}
