/*
 * Wraps an environment content model for the display settings view. The two toggle states read and
 * write straight through to the wrapped model, while the grade requirement and the can-hide flag
 * are read-only. No values are cached, and these setters raise no change notification themselves.
 */
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Others
{
    public class OthersGameOptionDisplayItemSettingViewModel : DisposeOnDetachingBindableBase
    {
        private readonly OthersGameOptionEnvironmentContentModel _model;

        /// <summary>
        /// A null model is accepted here, but then every property access throws
        /// NullReferenceException.
        /// </summary>
        public OthersGameOptionDisplayItemSettingViewModel(OthersGameOptionEnvironmentContentModel model)
        {
            _model = model;
        }

        public bool IsHintHidden
        {
            get { return _model.IsHintHidden; }
            set { _model.IsHintHidden = value; }
        }

        public bool IsAllianceGiftQuantityHigh
        {
            get { return _model.IsAllianceGiftQuantityHigh; }
            set { _model.IsAllianceGiftQuantityHigh = value; }
        }

        public int StrongholdGradeForHintButtonHide
        {
            get { return _model.StrongholdGradeForHintButtonHide; }
        }

        public bool CanHideHintButton
        {
            get { return _model.CanHideHintButton; }
        }
    }
}
