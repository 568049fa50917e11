/*
 * A bindable model keeps the chosen count, the usable limit and the content panel's model in one
 * NotifyRecord and raises change notifications for each. OnPropertyChanged enforces Count ≤
 * UsableCount and copies Count into Content.Count, so the content panel always previews the
 * current count. An optional interval callback, started on first attach, refreshes UsableCount
 * every second. ValidateAsync runs the caller's validator with the current Count.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Belsavio
{
	public partial class ConsumableUseMultipleDialogModel : DisposeOnDetachingBindableBase
	{
		static readonly PropertyChangedEventArgs CountProperty = new PropertyChangedEventArgs(nameof(Count));
		static readonly PropertyChangedEventArgs UsableCountProperty = new PropertyChangedEventArgs(nameof(UsableCount));
		static readonly PropertyChangedEventArgs ContentProperty = new PropertyChangedEventArgs(nameof(Content));

		private ConsumableUseMultipleDialogModel(DataModels.Consumable consumable,
			long count,
			long usableCount,
			Action<ConsumableUseMultipleDialogModel> intervalUpdate = null,
			Func<long, Task<bool>> validator = null)
		{
			this.Consumable = consumable;
			this.UsableCount = usableCount;
			// UsableCount is set first so the clamp uses it. For example, a count of 3 with 2
			// usable gives 2, and any count with 0 usable gives 0.
			this.Count = MyMath.Clamp(count, 0, this.UsableCount);

			// Validator 実行する
			this.ValidateAsync = () => validator == null ? Task.FromResult(true) : validator(this.Count);

			this._intervalUpdate = intervalUpdate;
		}

		struct NotifyRecord
		{
			public long Count;
			public long UsableCount;
			/// <summary>
			/// Backing fields for the notifying properties; SetProperty writes into these by
			/// reference.
			/// </summary>
			public ConsumableUseMultipleContentModelBase Content;
		}
		NotifyRecord _value;

		#region Properties

		/// <summary>
		/// 個数を取得、設定します。
		/// </summary>
		public long Count
		{
			get
			{
				return _value.Count;
			}
			set
			{
				SetProperty(ref _value.Count , value, CountProperty);
			}
		}

		/// <summary>
		/// 消費可能個数を取得、設定します。
		/// </summary>
		public long UsableCount
		{
			get
			{
				return _value.UsableCount;
			}
			set
			{
				SetProperty(ref _value.UsableCount, value, UsableCountProperty);
			}
		}

		/// <summary>
		/// コンテンツを取得、設定します。
		/// </summary>
		public ConsumableUseMultipleContentModelBase Content
		{
			get
			{
				return _value.Content;
			}
			set
			{
				SetProperty(ref _value.Content, value, ContentProperty);
			}
		}

		/// <summary>
		/// 消費アイテムを取得、設定します。
		/// </summary>
		public DataModels.Consumable Consumable
		{
			get; private set;
		}

		/// <summary>
		/// Validator を取得、設定します。
		/// </summary>
		public Func<Task<bool>> ValidateAsync
		{
			get; private set;
		}

		readonly Action<ConsumableUseMultipleDialogModel> _intervalUpdate;
		#endregion Properties

		#region Methods

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// The one-second timer starts only on first attach, never in the constructor. Each
			// tick runs the factory's closure to recompute UsableCount.
			if (_intervalUpdate != null)
				this.AddIntervalUpdate(() => _intervalUpdate(this), TimeSpan.FromSeconds(1));
		}


		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			if (e.PropertyName == nameof(UsableCount))
				AdjustCount();
			if (e.PropertyName == nameof(Count))
			{
				// The content is updated before AdjustCount. If AdjustCount then lowers Count, the
				// new Count notification updates the content again.
				UpdateContent();
				AdjustCount();
			}
			if (e.PropertyName == nameof(Content))
			{
				// A newly assigned content immediately receives the current count.
				UpdateContent();
			}
		}

		void UpdateContent()
		{
			if (this.Content != null)
				this.Content.Count = this.Count;
		}

		void AdjustCount()
		{
			if (Count > UsableCount)
				Count = UsableCount;
		}
		#endregion Methods

	}
}
