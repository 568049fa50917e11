/*
 * Wraps one captured valiant, or one capturing job that holds a valiant, as a bindable dialog row.
 * Its properties read and write a private struct and raise change events through SetProperty. The
 * first constructor chooses between the real valiant's owner, hero thumbnail and name, and
 * placeholder content for a dummy entry. The job constructor chains to it and adds a progress
 * snapshot. After the first attach, that snapshot is refreshed every second.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System;
using WelneLio.ComponentModel;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using Belsavio.DataModels;
using I2.Loc;
using WelneLio.Inventories;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Profile
{
	public class CapturedValiantsDialogContentModel : DisposeOnDetachingBindableBase
	{
		static readonly PropertyChangedEventArgs IsDummyProperty				= new PropertyChangedEventArgs("IsDummy");
		static readonly PropertyChangedEventArgs UserThumbnailProperty			= new PropertyChangedEventArgs("UserThumbnail");
		static readonly PropertyChangedEventArgs CapturedValiantThumbnailProperty	= new PropertyChangedEventArgs("CapturedValiantThumbnail");
		static readonly PropertyChangedEventArgs NameProperty					= new PropertyChangedEventArgs("Name");
		static readonly PropertyChangedEventArgs ValiantLevelProperty			= new PropertyChangedEventArgs("ValiantLevel");
		static readonly PropertyChangedEventArgs ShowReleaseButtonProperty		= new PropertyChangedEventArgs("ShowReleaseButton");
		static readonly PropertyChangedEventArgs ProgressProperty				= new PropertyChangedEventArgs("Progress");

		public bool IsDummy
		{
			get { return _value.IsDummy; }
			set { SetProperty( ref _value.IsDummy, value, IsDummyProperty); }
		}
		public UserThumbnailContentModel UserThumbnail
		{
			get { return _value.UserThumbnail; }
			set { SetProperty( ref _value.UserThumbnail, value, UserThumbnailProperty); }
		}
		public object CapturedValiantThumbnail
		{
			get { return _value.CapturedValiantThumbnail; }
			set { SetProperty( ref _value.CapturedValiantThumbnail, value, CapturedValiantThumbnailProperty); }
		}
		public string Name
		{
			get { return _value.Name; }
			set { SetProperty( ref _value.Name, value, NameProperty); }
		}
		public int ValiantLevel
		{
			get { return _value.ValiantLevel; }
			set { SetProperty( ref _value.ValiantLevel, value, ValiantLevelProperty); }
		}
		public bool ShowReleaseButton
		{
			get { return _value.ShowReleaseButton; }
			set { SetProperty( ref _value.ShowReleaseButton, value, ShowReleaseButtonProperty); }
		}
		public ProgressInfo? Progress
		{
			get { return _value.Progress; }
			set { SetProperty( ref _value.Progress, value, ProgressProperty); }
		}

		
		/// <summary>
		/// Holds the values behind every notifying property, so each setter passes SetProperty a
		/// ref to one of these fields.
		/// </summary>
		struct NotifyRecord
		{
			public bool IsDummy;
			public UserThumbnailContentModel UserThumbnail;
			public object CapturedValiantThumbnail;
			public string Name;
			public int ValiantLevel;
			public bool ShowReleaseButton;
			public ProgressInfo? Progress;
		}
		NotifyRecord _value;


		/// <summary>
		/// Set only by the job constructor; when null, the row shows a plain valiant with no
		/// progress refresh.
		/// </summary>
		public INotifyItemChangedItem<JobCapturing> Job	{ get; private set; }
		readonly CapturedValiant _valiant;

		/// <summary>
		/// Stays 0 for rows built without a job.
		/// </summary>
		public int JobId { get; private set; }


		public CapturedValiantsDialogContentModel( CapturedValiant valiant, IUser user, bool showReleaseButton = false) {
			_valiant = valiant;
			// IsDummy must be set before ShowReleaseButton, because that line reads the IsDummy
			// property.
			IsDummy = valiant.IsDummy;
			// A release button is shown only when asked for and the entry is not a dummy.
			ShowReleaseButton		= showReleaseButton && !IsDummy;
			if( !IsDummy) {
				UserThumbnail				= new UserThumbnailContentModel( valiant.User, clickable:true, mode:ProfileDialogModel.MenuMode.VisibleAllianceButton);
				CapturedValiantThumbnail	= new HeroThumbnailContentModel( valiant.ValiantInfo, valiant.User, false, true);
				Name						= valiant.User.GetDisplayName();
			}
			else {
				// A dummy has no owner of its own, so the thumbnail shows the passed user, with a
				// placeholder image and a localized name.
				UserThumbnail				= new UserThumbnailContentModel( user, clickable:true, mode:ProfileDialogModel.MenuMode.VisibleAllianceButton);
				CapturedValiantThumbnail	= new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.DummyValiant);
				Name						= ScriptLocalization.TermDefinition_PrisonPage.DummyValiant;
			}
			ValiantLevel		= valiant.Level;
		}

		/// <summary>
		/// Job rows always ask for the release button, which the chained constructor still hides
		/// for dummies.
		/// </summary>
		public CapturedValiantsDialogContentModel( INotifyItemChangedItem<JobCapturing> job, IUser user) : this( job.Item.Valiant, user, true) {
			Job			= job;
			var jobItem = job.Item;
			JobId		= jobItem.Id;
			// Gives a first value before attaching starts the periodic refresh.
			Progress	= new ProgressInfo( jobItem.RemainderTime, jobItem.Progress, jobItem.ExecutionType);
		}


		protected override void OnFirstAttaching() {
			base.OnFirstAttaching();
			if( Job != null) {
				// Every second, Progress is rebuilt from the job's current item. If the item has
				// become null, the last snapshot stays.
				AddIntervalUpdate(
					() => {
						var jobItem = Job.Item;
						if( jobItem != null) {
							Progress = new ProgressInfo( jobItem.RemainderTime, jobItem.Progress, jobItem.ExecutionType);
						}
					},
					TimeSpan.FromSeconds( 1));
			}
		}

		/// <summary>
		/// Sort key for the row. A row without a job uses the valiant's order. A job whose item is
		/// gone returns int.MaxValue, so it sorts after every other row.
		/// </summary>
		public int Order {
			get {
				if( Job == null) {
					return _valiant.GetOrder();
				}
				var jobItem = Job.Item;
				return jobItem != null ? jobItem.GetOrder() : int.MaxValue;
			}
		}


		/// <summary>
		/// An immutable snapshot of a job's remaining time, progress fraction and execution type. A
		/// new instance replaces the old one on each refresh.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, Size=1)]
		public struct ProgressInfo
		{
			public ProgressInfo( TimeSpan remainderTime, float progress, CapturedValiantExecutionType executionType)
				: this() {
				RemainderTime	= remainderTime;
				Progress		= progress;
				ExecutionType	= executionType;
			}

			public TimeSpan							RemainderTime	{ get; private set; }
			public float								Progress		{ get; private set; }
			public CapturedValiantExecutionType	ExecutionType	{ get; private set; }
		}
	}
}
