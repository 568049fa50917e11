/*
 * View model for one preset slot button, holding the slot's index, saved suite and lock state plus
 * notifying selected, dirty and saved-data flags. ToContentModel builds the fixed row of slots
 * from the suite model. Setting Suite keeps HasSavedData in step with whether a suite is stored.
 */
namespace Belsavio.Pages.TroopsSuitePage
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using WelneLio.ComponentModel;
	using Belsavio.DataModels;
	using Belsavio.Models;

	public class TroopsSuiteToggleContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Number of slots that ToContentModel produces, whatever the unlocked count.
		/// </summary>
		private const int ContentCount = 6;

		private struct NotifyRecord
		{
			public bool HasSavedData;
			public bool IsSelected;
			public bool IsDirty;
		}

		public TroopsSuiteToggleContentModel(int index, TroopsSuite suite, bool isSelected, bool isLocked)
		{
			Index = index;
			Suite = suite;
			IsSelected = isSelected;
			IsLocked = isLocked;
		}

		private NotifyRecord _value;

		private static readonly PropertyChangedEventArgs HasSavedDataProperty =
			new PropertyChangedEventArgs(nameof(HasSavedData));

		private static readonly PropertyChangedEventArgs IsSelectedProperty =
			new PropertyChangedEventArgs(nameof(IsSelected));

		private static readonly PropertyChangedEventArgs IsDirtyProperty =
			new PropertyChangedEventArgs(nameof(IsDirty));

		public bool HasSavedData
		{
			get { return _value.HasSavedData; }
			set { SetProperty(ref _value.HasSavedData, value, HasSavedDataProperty); }
		}

		public bool IsSelected
		{
			get { return _value.IsSelected; }
			set { SetProperty(ref _value.IsSelected, value, IsSelectedProperty); }
		}

		public bool IsDirty
		{
			get { return _value.IsDirty; }
			set { SetProperty(ref _value.IsDirty, value, IsDirtyProperty); }
		}

		/// <summary>
		/// Lazy iterator, so each enumeration asks the model for the suites again.
		/// </summary>
		public static IEnumerable<TroopsSuiteToggleContentModel> ToContentModel(TroopsSuiteModel model)
		{
			var unlockedCount = model.UnlockedSlotCount;
			for (var i = 0; i < ContentCount; i++)
			{
				var suite = model.GetSuite(i);
				// Slots at or past the unlocked count are locked; with 3 unlocked, slots 3, 4 and
				// 5 are locked. Every slot starts unselected.
				var isLocked = i >= unlockedCount;
				yield return new TroopsSuiteToggleContentModel(i, suite, false, isLocked);
			}
		}

		private TroopsSuite _suite;

		public TroopsSuite Suite
		{
			get { return _suite; }
			set
			{
				_suite = value;
				// A null suite means the slot is empty, so HasSavedData drops to false.
				HasSavedData = value != null;
			}
		}

		public int Index { get; private set; }
		public bool IsLocked { get; private set; }
	}
}
