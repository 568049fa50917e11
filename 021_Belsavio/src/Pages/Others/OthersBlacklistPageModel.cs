/*
 * Exposes the blacklist to a view. On first attach it builds a count text and one content model
 * per listed user, and it rebuilds both whenever the blacklist's users change.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages.Others {
	public class OthersBlacklistPageModel : DisposeOnDetachingBindableBase {
		BlacklistModel _model;
		string _listedCount;
    OthersBlacklistContentModel[] _contents;

    public OthersBlacklistPageModel( OthersGroupModel groupModel ) {
			this.GroupModel = groupModel;
			this._model = groupModel.BlacklistModel;
    }
		private OthersGroupModel GroupModel { get; set; }

    public string ListedCount {
			get { return this._listedCount; }
			private set { this.SetProperty( ref this._listedCount, value ); }
		}

		public OthersBlacklistContentModel[] Contents {
			get { return this._contents; }
			private set { this.SetProperty( ref this._contents, value ); }
		}

		/// <summary>
		/// Fills both properties once now and again on each Changed event; the subscription is kept
		/// in Disposables.
		/// </summary>
		protected override void OnFirstAttaching() {
			this.Disposables.Add( this._model.BlacklistUsers.Changed.Subscribe( _ => {
				this.Invalidate( this._model.BlacklistUsers.Items );
			} ) );
			this.Invalidate( this._model.BlacklistUsers.Items );
		}

		private void Invalidate( System.Collections.Generic.IEnumerable<UserOutline> users ) {
      var capacity = this._model.Capacity;
      var currentCount = users.Count();
			// For 3 listed users and a capacity of 50, ListedCount becomes "3/50".
			this.ListedCount = string.Format( "{0}/{1}", currentCount, capacity );
			this.Contents = users.Select( x => new OthersBlacklistContentModel( x ) ).ToArray();
    }

		/// <summary>
		/// Delegates the removal to the blacklist model by user id.
		/// </summary>
		public Task RemoveBlacklistAsync( int userId, CancellationToken ct ) {
			return this._model.RemoveBlacklist( userId );
		}
  }
}
