/*
 * Keeps the view state for the building menu of one city place and reports changes through
 * property notifications that the dialog handles. Each change of the building's outline reruns
 * Invalidate, which either flags the building as deleted or refreshes the outline-based properties
 * and primary parameters. The model also reports movability and stronghold grade and creates the
 * models for the nested upgrade and grade-list dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WelneLio.ComponentModel;
using WelneLio.Inventories;

using Belsavio.DataModels;
using Belsavio.Models;

using UniRx;

using UnityEngine;

namespace Belsavio.Pages.City
{
    public class CityBuildingMenuDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backs the two properties that raise change events through SetProperty.
		/// </summary>
		private struct NotifyRecord
		{
			public CityBuildingPrimaryParameterContentModel[] PrimaryParameters;
			public bool IsDeleted;
		}
		private NotifyRecord _value;

		private readonly CityModel _model;
		private readonly INotifyItemChangedItem<Belsavio.Models.JobContentModel> _relatedJob;
		private readonly CityPlace _place;
		private INotifyItemChangedItem<BuildingOutline> _outline = null;

		public CityBuildingMenuDialogModel(CityPlace place, Vector2 position, CityModel model)
		{
			_place = place;
			_model = model;
			// The outline wrapper is fetched by place id, and each change it reports reruns
			// Invalidate.
			_outline = _model.GetBuildingAt(this.PlaceId);
			this.Disposables.Add(((INotifyItemChanged<BuildingOutline>)_outline).Changed.Subscribe(_ => this.Invalidate()));
			_relatedJob = _model.RelatedJob;
			this.Position = position;
			this.Invalidate();
			// Computed once from the building master and IsWarEventLightMode, so later outline
			// changes do not alter the menu list.
			this.CustomMenus = this.Outline.BuildingMaster.Discriminator.GetMenuTypes(model.IsWarEventLightMode);
		}

		#region Notification Properties
		private static readonly System.ComponentModel.PropertyChangedEventArgs PrimaryParametersProperty = new System.ComponentModel.PropertyChangedEventArgs("PrimaryParameters");
		public CityBuildingPrimaryParameterContentModel[] PrimaryParameters
		{
			get { return _value.PrimaryParameters; }
			set
			{
				SetProperty(ref _value.PrimaryParameters, value, PrimaryParametersProperty);
			}
		}
		private static readonly System.ComponentModel.PropertyChangedEventArgs IsDeletedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsDeleted");
		public bool IsDeleted
		{
			get { return _value.IsDeleted; }
			set
			{
				SetProperty(ref _value.IsDeleted, value, IsDeletedProperty);
			}
		}
		#endregion

		public int PlaceId => _place.PlaceId;

		public BuildingOutline Outline => _outline.Item;

		public Vector2 Position { get; private set; }
		public Vector2 Offset { get; private set; }
		public IEnumerable<CityMenuResultType> CustomMenus { get; private set; }

		/// <summary>
		/// A grade of 0 turns this off, so a building at grade 0 cannot use its custom menus.
		/// </summary>
		public bool CustomMenuIsEnabled => this.Outline != null && this.Outline.Grade != 0;

		public BuildingMovability Movability => this._place.Movability;

		public int StrongholdGrade => this._model.Repository.Stronghold.Grade;

		/// <summary>
		/// A missing outline sets IsDeleted, which makes the dialog close; otherwise the
		/// outline-related notifications are raised and PrimaryParameters is rebuilt as a non-null
		/// array.
		/// </summary>
		private void Invalidate()
		{
			if (this.Outline == null)
			{
				this.IsDeleted = true;
				return;
			}

			this.OnPropertyChanged("Outline");
			this.OnPropertyChanged("IsEnabled");
			this.OnPropertyChanged("CustomMenuIsEnabled");

			this.PrimaryParameters = this._model
				.CreateCityBuildingPrimaryParameterContentModels(this.Outline)
				.EmptyIfNull()
				.ToArray();
		}

		public CityBuildingUpgradeDialogModel CreateCityBuildingUpgradeDialogModel()
		{
			// Receives the notifying outline wrapper, while the grade-list model gets only the
			// outline item current at call time.
			return new CityBuildingUpgradeDialogModel(_outline, _relatedJob, _model.RequiredRepository);
		}

		internal CityBuildingGradeListDialogModel CreateCityBuildingGradeListDialogModel()
		{
			return new CityBuildingGradeListDialogModel(this.Outline, _relatedJob, this._model.RequiredRepository);
		}

		/// <summary>
		/// Raises no notification; the dialog reads Offset only when it binds the model.
		/// </summary>
		internal void SetOffset(Vector2 offset)
		{
			this.Offset = offset;
		}
	}
}
