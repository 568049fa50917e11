/*
 * Exposes the player's VIP rank display mode as a boolean. Writing a new value updates
 * PlayerConfig, starts a server save without awaiting it, and raises a change notification.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Others
{
    public class OthersGameOptionVipSettingsViewModel : DisposeOnDetachingBindableBase
    {
        OptionModel _model;

        public OthersGameOptionVipSettingsViewModel(OptionModel model)
        {
            _model = model;
        }

        public bool IsVipRankHidden
        {
            get
            {
                // A missing PlayerConfig reads as false, meaning the rank shows as not hidden.
                return _model.PlayerConfig != null
                       && _model.PlayerConfig.VipRankDisplayMode == VipRankDisplayMode.Hide;
            }
            set
            {
                var mode = value ? VipRankDisplayMode.Hide : VipRankDisplayMode.Open;

                // Nothing happens when PlayerConfig is null or the mode would not change, so no
                // save starts for a redundant set. For example, true becomes Hide, and if the mode
                // is already Hide no save is made.
                if (_model.PlayerConfig != null && _model.PlayerConfig.VipRankDisplayMode != mode)
                {
                    _model.PlayerConfig.VipRankDisplayMode = mode;
                    _model.SaveServerSettingsAsync(ScreenSetting.IsPC, System.Threading.CancellationToken.None).FireAndForget();
                    OnPropertyChanged(nameof(IsVipRankHidden));
                }
            }
        }
    }
}
