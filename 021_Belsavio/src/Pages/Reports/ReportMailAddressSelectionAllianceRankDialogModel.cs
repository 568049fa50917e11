/*
 * Holds the rows of the alliance-rank address picker and keeps the "all ranks" row and the
 * single-rank rows from being on together. The constructor builds AllSelection and AllRanks and
 * joins them into ContentModels. ToggleRank flips one row and clears the other kind. SelectedRanks
 * reads the choice back and turns the "all" row into every rank. Selection state lives in the row
 * objects themselves, so the view and this model share it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionAllianceRankDialogModel : BindableBase
	{
		private NotifyRecord _value;

		private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
		public ReportMailAddressSelectionAllianceRankContentModel[] ContentModels {
			get { return this._value.ContentModels; }
			set { this.SetProperty(ref this._value.ContentModels, value, ContentModelsProperty); }
		}

		public ReportMailAddressSelectionAllianceRankContentModel[] AllRanks { get; private set; }
		public ReportMailAddressSelectionAllianceRankContentModel AllSelection { get; private set; }

		/// <summary>
		/// An "all ranks" row, then one row per alliance rank from the highest; the given ranks are on, and
		/// with none given the "all ranks" row is.
		/// </summary>
		public ReportMailAddressSelectionAllianceRankDialogModel(int[] selectedRanks) {
			// A null array is treated as empty, so the "all ranks" row starts on.
			var selected = selectedRanks ?? new int[0];
			this.AllSelection = new ReportMailAddressSelectionAllianceRankContentModel(0, selected.Length == 0, true);
			// Range(MinRank, RankLength) yields MinRank up to MinRank+RankLength-1, and Reverse
			// puts the highest first. For example, MinRank 1 and RankLength 5 give 1..5, listed as
			// 5, 4, 3, 2, 1.
			this.AllRanks = Enumerable.Range(AllianceMembership.MinRank, AllianceMembership.RankLength)
				.Reverse()
				.Select(rank => new ReportMailAddressSelectionAllianceRankContentModel(rank, selected.Contains(rank)))
				.ToArray();
			this.ContentModels = new[] { this.AllSelection }.Concat(this.AllRanks).ToArray();
		}

		public IEnumerable<ReportMailAddressSelectionAllianceRankContentModel> SelectedRanks {
			get {
				// With the "all" row on, every rank row is returned whatever its own flag is.
				// Turning "all" on clears those flags, so filtering here would return nothing.
				if (this.AllSelection.IsSelected) {
					return this.AllRanks;
				} else {
					return this.AllRanks.Where(x => x.IsSelected);
				}
			}
		}

		public void ToggleRank(ReportMailAddressSelectionAllianceRankContentModel rankItem) {
			// 一つだけ選択中に、同じものを選択した場合は、何もせず終了する
			if (rankItem.IsSelected) {
				// The count runs over ContentModels, which includes the "all" row, so at least one
				// row of either kind stays on.
				if (this.ContentModels.Count(x => x.IsSelected) == 1) {
					return;
				}
			}

			rankItem.IsSelected = !rankItem.IsSelected;

			// After any toggle, either the "all" row or some rank rows are on, not both.
			if (rankItem.IsAllSelection) {
				foreach (var r in this.AllRanks) {
					r.IsSelected = false;
				}
			} else {
				this.AllSelection.IsSelected = false;
			}
		}

		#region ContentModel

		/// <summary>
		/// Wraps the backing field so SetProperty can take it by ref and raise ContentModels
		/// changes.
		/// </summary>
		struct NotifyRecord {
			public ReportMailAddressSelectionAllianceRankContentModel[] ContentModels;
		}
		#endregion ContentModel
	}
}
