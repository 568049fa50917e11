/*
 * Wraps the shared OptionModel for the playing options tab, reading and writing its values
 * directly without raising change notifications.
 */
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Others {
	public class OthersGameOptionPlayingContentModel : DisposeOnDetachingBindableBase {
    OptionModel _model;

    public OthersGameOptionPlayingContentModel( OptionModel model ) {
      _model = model;
    }

    public bool IsAutomaticallyTrackingOperation {
      get { return this._model.IsAutomaticallyTrackingOperation; }
      set { this._model.IsAutomaticallyTrackingOperation=value; }
    }

    public bool IsPlayMovieToChangeHero {
      get { return this._model.IsPlayMovieToChangeHero; }
      set { this._model.IsPlayMovieToChangeHero = value; }
    }

    /// <summary>
    /// Read-only here; this tab cannot change the value.
    /// </summary>
    public Belsavio.DataModels.EnergyAcquisitionItemUseType EnergyAcuisitionItemUseType {
      get { return this._model.EnergyAcquisitionItemUseType; }
    }
	}
}
