/*
 * Wraps the shared OptionModel for the environment options tab, passing each property straight
 * through to the model. The only change notifications it raises are for the three derived toggle
 * flags when a volume is set.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Others {
	public class OthersGameOptionEnvironmentContentModel : BindableBase {
		OptionModel _model;

		public OthersGameOptionEnvironmentContentModel( OptionModel model ) {
			this._model = model;
		}

		/// <summary>
		/// Setting a volume raises a change for BgmToggleIsOn so a bound toggle re-reads it; the
		/// volume property itself raises no notification here.
		/// </summary>
		public float BgmVolume {
			get { return this._model.BgmVolume; }
			set {
				this._model.BgmVolume = value;
				this.OnPropertyChanged( "BgmToggleIsOn" );
			}
		}

		public float SeVolume {
			get { return this._model.SeVolume; }
			set {
				this._model.SeVolume = value;
				this.OnPropertyChanged( "SeToggleIsOn" );
			}
		}

    public float VoiceVolume
    {
      get { return this._model.VoiceVolume; }
      set
      {
        this._model.VoiceVolume = value;
        this.OnPropertyChanged("VoiceToggleIsOn");
      }
    }

    public bool IsVoicePlayable
    {
      get { return this._model.IsVoicePlayable; }
      set { this._model.IsVoicePlayable = value; }
    }

    /// <summary>
    /// True only when the volume is exactly 0f; for example, 0.01f gives false. SeToggleIsOn and
    /// VoiceToggleIsOn follow the same rule.
    /// </summary>
    public bool BgmToggleIsOn {
			get { return this.BgmVolume == 0f; }
		}

		public bool SeToggleIsOn {
			get { return this.SeVolume == 0f; }
		}

    public bool VoiceToggleIsOn
    {
      get { return this.VoiceVolume == 0f; }
    }

    public ResolutionType Resolution {
			get { return this._model.Resolution; }
			set { this._model.Resolution = value; }
		}

		public FpsType Fps {
			get { return this._model.Fps; }
			set { this._model.Fps = value; }
		}

		public MarchLineType MarchLine {
			get { return this._model.MarchLine; }
			set { this._model.MarchLine = value; }
		}

		public ExtentOfFieldViewType ExtentOfField {
			get { return this._model.ExtentOfField; }
			set { this._model.ExtentOfField = value; }
		}

		public AllianceChatType AllianceChat {
			get { return this._model.AllianceChat; }
			set { this._model.AllianceChat = value; }
		}

		public bool IsAllianceGiftQuantityHigh {
			get { return this._model.IsAllianceGiftQuantityHigh; }
			set { this._model.IsAllianceGiftQuantityHigh = value; }
		}

		public bool IsRecordingMode {
			get { return this._model.IsRecordingMode; }
			set { this._model.IsRecordingMode = value; }
		}

		public bool IsHintHidden {
			get { return this._model.IsHintHidden; }
			set { this._model.IsHintHidden = value; }
		}

		/// <summary>
		/// Read-only value taken from the model's static game settings, with no change
		/// notification.
		/// </summary>
		public int StrongholdGradeForHintButtonHide {
			get { return this._model.SmallMasterStaticGameSettings.StrongholdGradeForHintButtonHide; }
		}

		public bool CanHideHintButton {
			get { return this._model.CanHideHintButton; }
		}

		public bool PlaysNotificationSound {
			get { return this._model.PlaysNotificationSound; }
			set { this._model.PlaysNotificationSound = value; }
		}
	}
}
