/*
 * Content models for cell effects; most of them are named by the DataContextType attribute of an
 * effect view. All but the effective-title model are stateless classes with a private constructor
 * and a static Instance, so code shares those instances instead of creating new ones. The
 * effective-title model carries an EffectiveTitleMaster and is built each time it is used.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Has no members of its own; it only groups the effect models under IContentModel and
    /// IBindingModel.
    /// </summary>
    public interface IFieldCellEffectContentModel : IContentModel, IBindingModel
    {
    }

    class FieldCellEffectFireContentModel : IFieldCellEffectContentModel
    {
        /// <summary>
        /// The private constructor leaves Instance as the only way to get this model from outside
        /// the class. The same pattern repeats for each singleton below.
        /// </summary>
        private FieldCellEffectFireContentModel() { }

        /// <summary>
        /// Being static readonly, it is created once when the type is initialised and is never
        /// replaced.
        /// </summary>
        public static readonly FieldCellEffectFireContentModel Instance = new FieldCellEffectFireContentModel();
    }

    class FieldCellEffectSmokeContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectSmokeContentModel() { }

        public static readonly FieldCellEffectSmokeContentModel Instance = new FieldCellEffectSmokeContentModel();
    }

    class FieldCellEffectBarrierContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectBarrierContentModel() { }

        public static readonly FieldCellEffectBarrierContentModel Instance = new FieldCellEffectBarrierContentModel();
    }

    class FieldCellEffectHeroCapturingContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectHeroCapturingContentModel() { }

        public static readonly FieldCellEffectHeroCapturingContentModel Instance = new FieldCellEffectHeroCapturingContentModel();
    }

    class FieldCellEffectBossAwakeningContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectBossAwakeningContentModel() { }

        public static readonly FieldCellEffectBossAwakeningContentModel Instance = new FieldCellEffectBossAwakeningContentModel();
    }

    class FieldCellEffectSummoninigContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectSummoninigContentModel() { }

        public static readonly FieldCellEffectSummoninigContentModel Instance = new FieldCellEffectSummoninigContentModel();
    }

    class FieldCellEffectSummonedContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectSummonedContentModel() { }

        public static readonly FieldCellEffectSummonedContentModel Instance = new FieldCellEffectSummonedContentModel();
    }

    class FieldCellEffectSummonedProtectedContentModel: IFieldCellEffectContentModel
    {
        private FieldCellEffectSummonedProtectedContentModel() { }

        public static readonly FieldCellEffectSummonedProtectedContentModel Instance = new FieldCellEffectSummonedProtectedContentModel();
    }

    /// <summary>
    /// Unlike the other models, this one has a public constructor and holds data, so a new object
    /// is needed for each title shown.
    /// </summary>
    class FieldCellEffectiveTitleContentModel : IFieldCellEffectContentModel
    {
        public FieldCellEffectiveTitleContentModel(EffectiveTitleMaster master) {
            Master = master;
        }

        /// <summary>
        /// Set only by the constructor; the private setter blocks later changes from outside.
        /// </summary>
        public EffectiveTitleMaster Master { get; private set; }
    }

    class FieldCellEffectWarTraceOccupancyContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectWarTraceOccupancyContentModel() { }

        public static readonly FieldCellEffectWarTraceOccupancyContentModel Instance = new FieldCellEffectWarTraceOccupancyContentModel();
    }

    /// <summary>
    /// Named by the drifting field boss effect view, whose base class loads a prefab asset when it
    /// is bound.
    /// </summary>
    class FieldCellEffectDriftingFieldBossContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectDriftingFieldBossContentModel() { }

        public static readonly FieldCellEffectDriftingFieldBossContentModel Instance = new FieldCellEffectDriftingFieldBossContentModel();
    }

    class FieldCellEffectDriftingFieldBossTraceContentModel : IFieldCellEffectContentModel
    {
        private FieldCellEffectDriftingFieldBossTraceContentModel() { }

        public static readonly FieldCellEffectDriftingFieldBossTraceContentModel Instance = new FieldCellEffectDriftingFieldBossTraceContentModel();
    }
}
