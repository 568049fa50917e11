/*
 * Dialog models for teleporting to and returning from the colosseum. The teleport model reads its
 * grade bounds and world filter from the wrapped World on each property access instead of copying
 * them, and each model carries the Result values its dialog closes with.
 */
using System;
using WelneLio;
using WelneLio.ComponentModel;
using UniRx;
using UnityEngine;
using Belsavio.DataModels;
using Object = UnityEngine.Object;

namespace Belsavio
{
    public class ColosseumTeleportConfirmationDialogModel
    {
        World _world;

        public ColosseumTeleportConfirmationDialogModel(World world)
        {
            _world = world;
        }

        #region Accessor

        public int? MinimumStrongholdGradeForTeleport
        {
            get { return _world.MinimumStrongholdGradeForTeleport; }
        }

        public int? MaximumStrongholdGradeForTeleport
        {
            get { return _world.MaximumStrongholdGradeForTeleport; }
        }

        public WorldFilterCondition WorldFilterCondition
        {
            get { return _world.WorldFilterForTeleport; }
        }

        #endregion

        /// <summary>
        /// Cancel, Join and View match the close, join and view buttons of the confirmation dialog.
        /// </summary>
        public enum Result
        {
            Cancel,
            Join,
            View
        }
    }

    public class ColosseumTeleportReturnConfirmationDialogModel
    {
        public ColosseumTeleportReturnConfirmationDialogModel()
        {
        }

        public enum Result
        {
            Cancel,
            Return,
            View
        }
    }
}
