/*
 * Wraps the shared OptionModel for the general options tab and owns a VIP settings view model
 * built over the same OptionModel.
 */
using I2.Loc;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System.Linq;

namespace Belsavio.Pages.Others {
	public class OthersGameOptionGeneralContentModel : DisposeOnDetachingBindableBase {
		OptionModel _model;

		public OthersGameOptionGeneralContentModel( OptionModel model ) {
			this._model = model;
			this.VipSettingsViewModel = new OthersGameOptionVipSettingsViewModel( model );
		}

		public long ChargeCoinConsumptionWarningThreshold {
			get { return this._model.ChargeCoinConsumptionWarningThreshold; }
			set { this._model.ChargeCoinConsumptionWarningThreshold = value; }
		}

		public bool GameCenterToggle {
			get { return this._model.IsSocialSignIn; }
		}

		/// <summary>
		/// Builds a new array of content models from the localization's language codes on every
		/// read.
		/// </summary>
		public OthersLanguageContentModel[] LanguageContents {
			get { return I2LocalizationExtensions.GetLanguageCodes().Select( x => new OthersLanguageContentModel( x ) ).ToArray(); }
		}
		
		public OthersGameOptionVipSettingsViewModel VipSettingsViewModel { get; private set; }

		/// <summary>
		/// Clears the suppressed-dialog flags first, then saves the client config so the cleared
		/// state is written.
		/// </summary>
		public void ClearSuppressedDialogFlag() {
			this._model.ClearAllSuppressedDialog();
			this._model.SaveClientConfig();
		}
	}
}
