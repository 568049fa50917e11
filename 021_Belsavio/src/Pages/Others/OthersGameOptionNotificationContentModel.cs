/*
 * Wraps the shared OptionModel for the notification options tab. Most members read or write the
 * model directly, while PushNotificationContents is filled only when OnLoadedServerSettings is
 * called after the server settings load.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Linq;

namespace Belsavio.Pages.Others {
	public class OthersGameOptionNotificationContentModel : BindableBase {
		OptionModel _model;

		public OthersGameOptionNotificationContentModel( OptionModel model ) {
			this._model = model;
		}

		public OthersPushNotificationSettingContentModel[] PushNotificationContents {
			get { return this._pushNotificationContents; }
			private set { this.SetProperty( ref this._pushNotificationContents, value, "PushNotificationContents" ); }
		}

		/// <summary>
		/// 通知設定のスリープモードオプションを取得または設定します
		/// </summary>
		public SleepModeOption SleepModeOption {
			get { return this._model.SleepMode; }
			set {
				this._model.SleepMode = value;
				this.OnPropertyChanged();
			}
		}

    /// <summary>
    /// プッシュ通知設定があるときにtrueを返します。
    /// </summary>
    public bool UsePushNotificationService {
			get { return this._model.HasPushNotificationSettings; }
		}

		/// <summary>
		/// The model stores suppression rather than enablement, so the flag is inverted both ways:
		/// SetVibration(t, true) stores suppressed as false, and GetVibration(t) then returns true.
		/// </summary>
		public void SetVibration( VibrationType tgt, bool isVibration ) {
			this._model.SetSuppressedVibration( tgt, !isVibration );
		}

		public bool GetVibration( VibrationType tgt ) {
			return !this._model.IsSuppressedVibration( tgt );
		}

		public void SetNotificationPosition( NotificationPositionType position ) {
			this._model.NotificationPosition = position;
		}

		public NotificationPositionType GetNotificationPosition() {
			return this._model.NotificationPosition;
		}

		public ThresholdToSendPushNotificationOption ThresholdToSendPushNotificationOption {
			get { return this._model.ThresholdToSendPushNotificationOption; }
			set {
				this._model.ThresholdToSendPushNotificationOption = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Changes a field on the model's threshold object in place, so the property setter is not
		/// called; the change is raised by name so bindings re-read it. The two methods below work
		/// the same way.
		/// </summary>
		public void SetScoutingStrongholdLevel( int level ) {
			this.ThresholdToSendPushNotificationOption.StrongholdLevelForScout = level;
			this.OnPropertyChanged( "ThresholdToSendPushNotificationOption" );
		}

		public void SetAttackingStrongholdLevel( int level ) {
			this.ThresholdToSendPushNotificationOption.StrongholdLevelForAttack = level;
			this.OnPropertyChanged( "ThresholdToSendPushNotificationOption" );
		}

		public void SetRallyAttackingStrongholdLevel( int level ) {
			this.ThresholdToSendPushNotificationOption.StrongholdLevelForRallyAttack = level;
			this.OnPropertyChanged( "ThresholdToSendPushNotificationOption" );
		}

		/// <summary>
		/// Replaces the array with one content model per setting from the model and raises
		/// PushNotificationContents; until this first runs the array is null.
		/// </summary>
		public void OnLoadedServerSettings() {
			this.PushNotificationContents = this._model.PushNotificationSettings.Select( x => new OthersPushNotificationSettingContentModel( x ) ).ToArray();
		}

		OthersPushNotificationSettingContentModel[] _pushNotificationContents;
	}
}
