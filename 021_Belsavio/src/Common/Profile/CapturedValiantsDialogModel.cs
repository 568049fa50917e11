/*
 * Builds the dialog's rows as an array kept sorted by Order. One constructor takes a fixed list of
 * captured valiants for any user and sets IsPlayers false. The other reads the game's prison
 * capturing jobs and sets IsPlayers true. It also subscribes to that inventory, so added jobs are
 * merged in sorted order and removed jobs are filtered out by id. The subscriptions go into
 * Disposables. Cancelling a job goes through the JobModel that only this constructor stores.
 */
using WelneLio.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using System.Threading.Tasks;

namespace Belsavio.Common.Profile
{
	public class CapturedValiantsDialogModel : DisposeOnDetachingBindableBase
	{
		static readonly PropertyChangedEventArgs ContentsProperty = new PropertyChangedEventArgs("Contents");

		public CapturedValiantsDialogContentModel[] Contents {
			get { return _value.Contents; }
			set { SetProperty( ref _value.Contents, value, ContentsProperty); }
		}
		struct NotifyRecord
		{
			public CapturedValiantsDialogContentModel[] Contents;
		}
		NotifyRecord _value;

		JobModel JobModel	{ get; set; }
		public bool IsPlayers		{ get; private set; }
		public string UserName	{ get; private set; }

		public CapturedValiantsDialogModel( IUser user, IEnumerable<CapturedValiant> valiants) {
			UserName	= user.GetDisplayName();
			// The order is fixed here; this list has no subscriptions, so it never changes
			// afterwards.
			Contents	= (from x in ToContentModels( valiants, user) orderby x.Order select x).ToArray();
			IsPlayers	= false;
		}

		
		public CapturedValiantsDialogModel( IUser user, GameModel game) {
			UserName	= user.GetDisplayName();
			JobModel	= game.Jobs;
			IsPlayers	= true;
			var jobInventory	= game.City.Prison.CapturingJobs;
			Contents			= (from x in ToContentModels( jobInventory.GetItemHolders(), user) orderby x.Order select x).ToArray();

			Disposables.Add( jobInventory.ItemAdded().Subscribe(
				job => {
					// The add event supplies only the job, so its holder is looked up again by id.
					// The holder is what the row keeps to read the job's live item.
					var jobHolder = game.City.Prison.CapturingJobs.GetItemHolder( job.Id);
					AddToContentModel( jobHolder, user);
				}));
			Disposables.Add( jobInventory.ItemRemoved().Subscribe( RemoveToContentModel));
		}


		IEnumerable<CapturedValiantsDialogContentModel> ToContentModels( IEnumerable<CapturedValiant> valiants, IUser user) {
			return valiants.Select(
				x => new CapturedValiantsDialogContentModel(
					x,
					user));
		}
		IEnumerable<CapturedValiantsDialogContentModel> ToContentModels( IEnumerable<InventoryItemHolder<JobCapturing>> jobs, IUser user) {
			return jobs.Select(
				x => new CapturedValiantsDialogContentModel(
					x,
					user));
		}

		void AddToContentModel( InventoryItemHolder<JobCapturing> job, IUser user) {
			// Builds a new sorted array rather than changing the old one, so the Contents setter
			// receives a different reference.
			Contents = (from x in Contents.Append( new CapturedValiantsDialogContentModel( job, user)) orderby x.Order select x).ToArray();
		}
		void RemoveToContentModel( IIdentifiable iid) {
			// Drops every row whose JobId equals the removed item's id. For example, removing id
			// 42 keeps all rows except those built from job 42.
			Contents = (from x in Contents where x.JobId != iid.Id.AsInt() select x).ToArray();
		}
		internal Task CancelCapturingJobAsync( int jobId) {
			// Cancels the job by id and marks it as a capturing job.
			return JobModel.CancelJobAsync( jobId, JobType.Capturing);
		}

		/// <summary>
		/// A dialog handed the user whose captives it lists before it is shown.
		/// </summary>
		public CapturedValiantsDialogModel() {
		}

		/// <summary>
		/// Holds the navigation result set through SetNavigationResult.
		/// </summary>
		public Belsavio.Controls.ModelValue<Belsavio.Pages.ProfileNavigationResult> NavigationResult { get; } = new Belsavio.Controls.ModelValue<Belsavio.Pages.ProfileNavigationResult>();

		public Belsavio.Controls.ModelValue<int> UserId { get; } = new Belsavio.Controls.ModelValue<int>();

		/// <summary>The page the dialog leads to.</summary>
		public void SetNavigationResult(Belsavio.Pages.ProfileNavigationResult result) {
			NavigationResult.Set(result);
		}
	}
}
