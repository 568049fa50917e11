/*
 * Shows one row of a building's grade list: the grade number over a striped background, the
 * abilities at that grade, and a highlight marking the building's current grade. Values arrive
 * through SetData, which pushes all three bindings, and through source property changes, which
 * push only the named one. The model's Invalidate reaches this view under the name IsCurrentGrade.
 * The highlight is created from a prefab under a parent object on demand and destroyed when the
 * row stops being current.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Data;
using Belsavio;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using UnityEngine;
using WelneLio.Support.Unity;
using Belsavio.Models;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingGradeListContentModel))]
	public class CityBuildingGradeListContent : CommonView, IDataContextType
	{
		#region UI

		[SerializeField]
		Text _gradeText;

		[SerializeField]
		Text _abilityText;

		[SerializeField]
		Image _backgroundImage;

		[SerializeField]
		GameObject _highlightParent;

		[SerializeField]
		GameObject _highlightPrefab;
		private GameObject _highlight;

		#endregion

		Type IDataContextType.DataContextType
		{
			get { return typeof(CityBuildingGradeListContentModel); }
		}

		[BindingProperty("Grade")]
		public int Grade
		{
			set
			{
				_gradeText.text = value.ToString();

				// 偶数グレードのときは背景要素を透明に
				// 奇数は半透明
				var c = _backgroundImage.color;
				// Color is a struct, so the copy read above gets the new alpha and is written
				// back, leaving red, green and blue unchanged; grade 3 gives 3 % 2 = 1 and alpha
				// 0.5, grade 4 gives alpha 0.
				c.a = (value % 2 == 0 ? 0.0f : 0.5f);
				_backgroundImage.color = c;
			}
		}

		[BindingProperty("Description")]
		public string Description
		{
			set
			{
				_abilityText.text = value;
			}
		}

		[BindingProperty("IsCurrentGrade")]
		public bool IsCurrentGrade
		{
			set
			{
				if (value)
				{
					// The null guard keeps repeated true values from stacking more than one
					// highlight under the parent.
					if (_highlight == null)
					{
						_highlight = GameObjectExtensions.Create(_highlightPrefab, _highlightParent);
					}
				}
				else if (_highlight != null)
				{
					// The field is not cleared after Destroy; once Unity's null check reports the
					// destroyed object as null, a later true creates a fresh highlight.
					Destroy(_highlight);
				}
			}
		}

		public CityBuildingGradeListContentModel ViewModel
		{
			get { return (CityBuildingGradeListContentModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// Null data is ignored, as is a destroyed component, which Unity's overloaded ==
			// reports as null.
			if (source == null || this == null)
			{
				return;
			}

			var sourceCasted = source as CityBuildingGradeListContentModel;

			if (sourceCasted == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.City.CityBuildingGradeListContentModel");
			}

			base.SetData(source);
			SetData(sourceCasted);
		}

		void SetData(CityBuildingGradeListContentModel data)
		{
			this.Grade = data.Grade;
			this.Description = data.Description;
			this.IsCurrentGrade = data.IsCurrentGrade;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var model = DataContext as CityBuildingGradeListContentModel;

			if (model == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var model = DataContext as CityBuildingGradeListContentModel;

			if (model == null)
			{
				return;
			}

			if (e.PropertyName == "Grade")
			{
				this.Grade = model.Grade;
			}

			if (e.PropertyName == "Description")
			{
				this.Description = model.Description;
			}

			// A change raised by the model's Invalidate arrives here and shows or removes the
			// highlight.
			if (e.PropertyName == "IsCurrentGrade")
			{
				this.IsCurrentGrade = model.IsCurrentGrade;
			}
		}
	}
}
