/*
 * Builds a bindable model for a report on the user's own sealed valiant. It holds the body, the
 * previous and current friendship points as fractions of the level's required points, and the
 * points lost. Values live in a private NotifyRecord struct, and every write goes through
 * SetProperty with cached event args. The constructor sets each property once through these
 * setters.
 */
namespace Belsavio.Pages.Reports
{
	using WelneLio;
	using WelneLio.ComponentModel;
	using WelneLio.Common;
	using UniRx;
	using Belsavio.DataModels;
	using UnityEngine;
	//////////////////////////////////////////////////////////////////////////////

	public class ReportDetailOwnValiantSealedContentModel : DisposeOnDetachingBindableBase,
		IReportDetailContentModel
	{
		private NotifyRecord _value;

		public ReportDetailOwnValiantSealedContentModel(ReportOwnValiantSealed report)
		{
			this.Body = report.Body;
			var last = report.FriendshipPointInfo;
			// Levels are 1-based, while LevelMasters is 0-based, so level 1 reads index 0. Level
			// must be between 1 and the number of level masters, or the indexer throws.
			var levelMaster = report.SealedValiantInfo.TemplateMaster.LevelMasters[last.Level - 1];
			// When the level has no RequiredPoint, Current is used as the denominator, so the
			// current fraction becomes whole, for example 300/300.
			long total = levelMaster.RequiredPoint ?? last.Current;
			this.Previous = new Fraction<long>(last.Previous, total);
			// For example, with RequiredPoint 1000, Previous 800 and Current 500, the fractions
			// are 800/1000 and 500/1000.
			this.Current = new Fraction<long>(last.Current, total);
			// The result is Previous minus Current, so it is positive when points dropped. In the
			// example it is 300, which the view shows as points lost.
			this.FriendshipPointDiff = last.Previous - last.Current;
		}

		private struct NotifyRecord
		{
			public string Body;
			public int FriendshipPointDiff;
			public Fraction<long> Previous;
			public Fraction<long> Current;
		}

		/// <summary>
		/// The cached args must use the exact property names, because the view's switch matches
		/// them with nameof.
		/// </summary>
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs BodyProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Body");
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs FriendshipPointDiffProperty = new global::System.ComponentModel.PropertyChangedEventArgs("FriendshipPointDiff");
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs PreviousProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Previous");
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs CurrentProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Current");

		public string Body
		{
			get
			{
				return _value.Body;
			}
			set
			{
				this.SetProperty(ref _value.Body, value, BodyProperty);
			}
		}

		public int FriendshipPointDiff
		{
			get
			{
				return _value.FriendshipPointDiff;
			}
			set
			{
				this.SetProperty(ref _value.FriendshipPointDiff, value, FriendshipPointDiffProperty);
			}
		}

		/// <summary>
		/// Stored and announced like the other properties, although the view's handler takes no
		/// action on it.
		/// </summary>
		public Fraction<long> Previous
		{
			get
			{
				return _value.Previous;
			}
			set
			{
				this.SetProperty(ref _value.Previous, value, PreviousProperty);
			}
		}

		public Fraction<long> Current
		{
			get
			{
				return _value.Current;
			}
			set
			{
				this.SetProperty(ref _value.Current, value, CurrentProperty);
			}
		}
	}
}
