/*
 * Drives the game options page. It builds one content model per tab over the group's shared
 * OptionModel and swaps the single bound item in Contents when a tab is chosen. Loading and saving
 * go through that same model, and loading fills the notification tab's push settings once the
 * server call succeeds.
 */
using I2.Loc;
using GeneratedCommon.Tasks;
using Belsavio.Models;
using Belsavio.Platforms;
using WelneLio.ComponentModel;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using System;
using System.Collections.Generic;

namespace Belsavio.Pages.Others {
	public class OthersGameOptionPageModel : DisposeOnDetachingBindableBase {
		#region Notify

		/// <summary>
		/// Passed negated, so both the load and the save are called with false.
		/// </summary>
		const bool UsePushNotifications = true;
    NotifyRecord _value;
		static readonly System.ComponentModel.PropertyChangedEventArgs ContentsProperty = new System.ComponentModel.PropertyChangedEventArgs( "Contents" );

		public IList Contents {
			get { return this._value.Contents; }
			set { this.SetProperty( ref this._value.Contents, value, ContentsProperty ); }
		}

		#endregion
		#region NotifyRecord

		struct NotifyRecord {
			public IList Contents;
		}

		#endregion

		Belsavio.Models.OptionModel _model;

    OthersGameOptionPlayingContentModel _playing;
    OthersGameOptionEnvironmentContentModel _environment;
		OthersGameOptionNotificationContentModel _notification;
		OthersGameOptionGeneralContentModel _general;

		/// <summary>
		/// All four tab models share one OptionModel, so a change made on one tab is seen by the
		/// others and by the save.
		/// </summary>
		public OthersGameOptionPageModel( OthersGroupModel groupModel ) {
			this.GroupModel = groupModel;
			this._model = this.GroupModel.OptionModel;
      _playing = new OthersGameOptionPlayingContentModel( this._model );
      _environment = new OthersGameOptionEnvironmentContentModel( this._model );
			_notification = new OthersGameOptionNotificationContentModel( this._model );
			_general = new OthersGameOptionGeneralContentModel( this._model );
		}

		private OthersGroupModel GroupModel { get; set; }

		/// <summary>
		/// OptionModelからサーバー側のオプションを読み込み、通知設定の内容を更新する。
		/// </summary>
		public Task LoadSettingsAsync( CancellationToken ct ) {
			return this._model.LoadServerSettingsAsync( !UsePushNotifications, ct ).OnSuccess( () => {
				this._notification.OnLoadedServerSettings();
			} );
		}

		/// <summary>
		/// Viewで変更されたオプションを保存する。
		/// </summary>
		public Task SaveSettingsAsync( SocialController socialController, CancellationToken ct ) {
			// The client config is saved synchronously before the server save starts, so it is
			// written even if the server save later fails.
			this._model.SaveClientConfig();
			return this._model.SaveServerSettingsAsync( !UsePushNotifications, ct );
		}

		/// <summary>
		/// Contents always becomes a one-element array holding the chosen tab's model; any other
		/// tab value throws.
		/// </summary>
		public void Invalidate( GameOptionTabType type ) {
			switch( type ) {
				case GameOptionTabType.Playing:
					this.Contents = new[] { this._playing };
					break;
				case GameOptionTabType.Environment:
					this.Contents = new[] { this._environment };
					break;
				case GameOptionTabType.Notification:
					this.Contents = new[] { this._notification };
					break;
				case GameOptionTabType.General:
					this.Contents = new[] { this._general };
					break;
				default:
					throw new NotImplementedException( type.ToString() );
			}
		}
  }
}
