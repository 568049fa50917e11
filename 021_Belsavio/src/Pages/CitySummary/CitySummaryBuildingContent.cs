/*
 * Renders one row of the city summary's producing-building list. CitySummaryBuildingContentModel
 * wraps a BuildingOutline and an optional resource type. CitySummaryBuildingContent copies the
 * model's values into the row's icon, name, level and value controls. SetData(object) checks the
 * model type, pushes every property through the binding setters in a fixed order, and then lets
 * OnDataInitialized decide what the shared value text shows. Later change notifications are routed
 * by property name to the same setters.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Belsavio.Pages.CitySummary
{
	[DataContextType(typeof(CitySummaryBuildingContentModel))]
	public partial class CitySummaryBuildingContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{

		[SerializeField]
		private Image _iconImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _levelText;

		[SerializeField]
		private Text _valueText;

		[SerializeField]
		private Image _backgroundImage;
		Type IDataContextType.DataContextType
		{
			get { return typeof(CitySummaryBuildingContentModel); }
		}
		
		[BindingProperty("Index")]
		public int Index
		{
			set
			{
				var c = _backgroundImage.color;
				// Stripes alternating rows while keeping the colour's RGB channels. An even index
				// such as 0 or 2 gives the background half alpha, and an odd index such as 1 makes
				// it fully transparent.
				c.a = value % 2 == 0 ? 0.5F : 0.0F;
				_backgroundImage.color = c;
			}
		}

		[BindingProperty("ResourceType")]
		public ResourceType? ResourceType
		{
			set
			{
			}
		}

		[BindingProperty("Building")]
		public BuildingOutline Building
		{
			set
			{
				// The outline must be non-null, since both its MasterId and its Name are read
				// here.
				_iconImage.SetBuildingIconAsync(this.GetAssetManager(), value.MasterId);
				_nameText.text = value.Name;
			}
		}

		[BindingProperty("Level")]
		public int Level
		{
			set
			{
				_levelText.text = value.ToString();
			}
		}

		[BindingProperty("Power")]
		public string Power
		{
			set
			{
				_valueText.text = value;
			}
		}

		[BindingProperty("Resource")]
		public string Resource
		{
			set
			{
				_valueText.text = value;
			}
		}
	}

	public partial class CitySummaryBuildingContent
	{
		/// <summary>
		/// Runs after all the setters and overrides whichever of Power or Resource wrote _valueText
		/// last. A row with a resource type shows its production figure, and a row without one
		/// shows power.
		/// </summary>
		private void OnDataInitialized(CitySummaryBuildingContentModel data)
		{
			if (data.ResourceType != null)
			{
				_valueText.text = data.Resource;
			}
			else
			{
				_valueText.text = data.Power;
			}
		}
	}

	public partial class CitySummaryBuildingContent
	{
		public CitySummaryBuildingContentModel ViewModel
		{
			get { return (CitySummaryBuildingContentModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// A null source leaves the current display unchanged. The second check returns early
			// when the view itself compares equal to null.
			if (source == null || this == null)
			{
				return;
			}
			var model = source as CitySummaryBuildingContentModel;
			if (model == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.CitySummary.CitySummaryBuildingContentModel");
			}
			base.SetData(source);
			SetData(model);
		}

		/// <summary>
		/// Order matters only for _valueText. Resource is assigned after Power, so without
		/// OnDataInitialized a row without a resource type would end up showing an empty string.
		/// </summary>
		private void SetData(CitySummaryBuildingContentModel data)
		{
			Index = data.Index;
			ResourceType = data.ResourceType;
			Building = data.Building;
			Level = data.Level;
			Power = data.Power;
			Resource = data.Resource;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			// Notifications that arrive while the data context is not this model type are ignored.
			// Otherwise only the setter whose name matches is reapplied.
			var model = DataContext as CitySummaryBuildingContentModel;
			if (model == null)
			{
				return;
			}
			if (e.PropertyName == "Index")
			{
				Index = model.Index;
			}
			if (e.PropertyName == "ResourceType")
			{
				ResourceType = model.ResourceType;
			}
			if (e.PropertyName == "Building")
			{
				Building = model.Building;
			}
			if (e.PropertyName == "Level")
			{
				Level = model.Level;
			}
			if (e.PropertyName == "Power")
			{
				Power = model.Power;
			}
			if (e.PropertyName == "Resource")
			{
				Resource = model.Resource;
			}
		}
	}

	public class CitySummaryBuildingContentModel : IIndexedContentModel
	{
		private BuildingOutline _outline;

		/// <summary>
		/// The index is written only through this explicit interface member, and the public Index
		/// below is read-only. A row therefore gets its position from whoever sets the interface
		/// property, not from the constructor.
		/// </summary>
		int IIndexedContentModel.Index
		{
			get { return index; }
			set { index = value; }
		}

		int index;

		public CitySummaryBuildingContentModel(BuildingOutline buildingOutline, ResourceType? resourceType = null)
		{
			_outline = buildingOutline;
			ResourceType = resourceType;
		}

		public ResourceType? ResourceType { get; private set; }

		public BuildingOutline Building
		{
			get { return _outline; }
		}

		public int Level
		{
			get
			{
				return _outline.Grade;
			}
		}

		public string Power
		{
			get
			{
				// Falls back to a dash when the outline has no power display.
				var px = _outline.GetPowerAbilityDisplay();
				if (px != null)
				{
					return px.FormattedValue;
				}
				return "-";
			}
		}

		public string Resource
		{
			get
			{
				// Returns empty when no resource type was given. Otherwise the outline's display
				// for that type is dereferenced directly. The view model supports this by building
				// rows only for outlines whose display for the type is non-null.
				return ResourceType == null ? string.Empty : _outline.GetResourceAbilityDisplay(ResourceType.Value).FormattedValue;
			}
		}

		public int Index
		{
			get { return index; }
		}
	}
}
