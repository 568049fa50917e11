/*
 * Describes one grade row for the upgrade page, holding the row's grade, its ability text and the
 * building's current grade, from which IsCurrentGrade is derived.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using GeneratedCommon.Data;
using WelneLio;
using GeneratedCommon;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.City
{
	/// <summary>
	/// 建物アップグレードページ内の各グレード情報行のView用のViewModel
	/// </summary>
	public class CityBuildingGradeListContentModel : BindableBase
	{
		private int _currentGrade;

		public CityBuildingGradeListContentModel(
			int currentGrade,
			IEnumerable<AbilityDisplay> abilityDisplay,
			int grade)
		{
			_currentGrade = currentGrade;

			Grade = grade;

			// Non-amenity abilities are always kept; amenity abilities are kept only with a
			// non-zero value, so an amenity worth 0 adds no line.
			var list = abilityDisplay.Where(x => !x.Index.IsAmenity || x.Value != 0);

			Description = string.Join("\n", list.Select(x => x.Format()).ToArray());
		}

		public int Grade { get; private set; }

		public bool IsCurrentGrade { get { return _currentGrade == Grade; } }

		public string Description { get; private set; }

		public void Invalidate(int currentGrade)
		{
			// Only IsCurrentGrade is announced, because the row's grade and description do not
			// depend on the current grade.
			_currentGrade = currentGrade;
			OnPropertyChanged("IsCurrentGrade");
		}
	}
}
