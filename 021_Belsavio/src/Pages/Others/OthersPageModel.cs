/*
 * Keeps the Others top page's counts current. The constructor reads the current system gift badge
 * and unread announcement count, then subscribes to their change events and updates the matching
 * properties, keeping both subscriptions in Disposables. It also reports whether invitation is
 * allowed and fetches the invitation URL.
 */
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Belsavio.Pages.Others {
	/// <summary>
	/// その他メインビューモデル
	/// </summary>
	public class OthersPageModel : DisposeOnDetachingBindableBase {
		#region Notify

		/// <summary>
		/// Backing storage for the notifying properties; SetProperty writes into its fields by
		/// reference.
		/// </summary>
		NotifyRecord _value;
		static readonly PropertyChangedEventArgs SystemGiftBadgeCountProperty = new PropertyChangedEventArgs( "SystemGiftBadgeCount" );
		static readonly PropertyChangedEventArgs AnnouncementUnreadCountProperty = new PropertyChangedEventArgs( "AnnouncementUnreadCount" );

		public int SystemGiftBadgeCount {
			get { return this._value.SystemGiftBadgeCount; }
			set { this.SetProperty( ref this._value.SystemGiftBadgeCount, value, SystemGiftBadgeCountProperty ); }
		}

		public int AnnouncementUnreadCount {
			get { return this._value.AnnouncementUnreadCount; }
			set { this.SetProperty( ref this._value.AnnouncementUnreadCount, value, AnnouncementUnreadCountProperty ); }
		}

		#endregion
		#region NotifyRecord

		struct NotifyRecord {
			public int SystemGiftBadgeCount;
			public int AnnouncementUnreadCount;
		}

		#endregion

		public OthersPageModel( OthersGroupModel groupModel ) {
			this._groupModel = groupModel;
			// Seeds the count from the badges present now, before subscribing to later changes.
			foreach( var badge in groupModel.BadgeModel.Badges ) {
				this.OnBadgeChanged( badge );
			}
			this.Disposables.Add( groupModel.BadgeModel.BadgeChanged.Subscribe( r => {
				this.OnBadgeChanged( r );
			} ) );

			// 未開封本数
			this.OnAnnouncementUnreadCountChanged( this._groupModel.AnnouncementModel.UnreadCount );
			this.Disposables.Add( this._groupModel.AnnouncementModel.UnreadCountChanged.Subscribe( count => {
				this.OnAnnouncementUnreadCountChanged( count );
			} ) );
		}

		private OthersGroupModel _groupModel { get; set; }

		/// <summary>
		/// Only SystemGift badges change a property; badges of any other type are ignored.
		/// </summary>
		private void OnBadgeChanged( Badge b ) {
			switch( b.Type ) {
				case BadgeType.SystemGift:
					this.SystemGiftBadgeCount = b.Count;
					break;
			}
		}

		private void OnAnnouncementUnreadCountChanged( int count ) {
			this.AnnouncementUnreadCount = count;
		}

		/// <summary>
		/// 友人紹介可能か取得する。
		/// </summary>
		public bool CanInvite {
			// Returns false while the invitation settings are null.
			get {
				var settings = this._groupModel.InvitationModel.InvitationSettings;
				return settings != null ? settings.CanInvite : false;
			}
		}

		/// <summary>
		/// 友人紹介URLを取得する。
		/// </summary>
		public Task<string> GetInvitationUrlAsync() {
			// Resolves to the FullUrl of the fetched invitation info.
			return this._groupModel.InvitationModel.GetInvitationInfoAsync().OnSuccess( r => {
				return r.FullUrl;
			} );
		}
	}
}
