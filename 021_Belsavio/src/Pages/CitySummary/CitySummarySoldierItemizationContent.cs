/*
 * Renders one row of a soldier breakdown in the city summary.
 * CitySummarySoldierItemizationContentModel wraps one soldier, and the view shows its type icon,
 * tier icon, name and quantity. SetData(object) checks the model type and pushes every property
 * through the binding setters. Later change notifications reapply only the setter whose name
 * matches. The row index, set through the model's interface, drives the alternating background.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Belsavio.Pages.CitySummary
{
	[DataContextType(typeof(CitySummarySoldierItemizationContentModel))]
	public partial class CitySummarySoldierItemizationContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{

		[SerializeField]
		private Image _typeImage;

		[SerializeField]
		private Image _tierImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _quantityText;

		[SerializeField]
		private Image _backgroundImage;
		Type IDataContextType.DataContextType
		{
			get { return typeof(CitySummarySoldierItemizationContentModel); }
		}
		
		[BindingProperty("Index")]
		public int Index
		{
			set
			{
				var c = _backgroundImage.color;
				// Even indexes such as 0 or 2 get half alpha and odd ones none, keeping the
				// colour's other channels, so rows alternate.
				c.a = value % 2 == 0 ? 0.5F : 0.0F;
				_backgroundImage.color = c;
			}
		}

		[BindingProperty("Type")]
		public SoldierType Type
		{
			set
			{
				// The icon is requested through this view's asset manager, by soldier type here
				// and by tier number in the setter below.
				_typeImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value);
			}
		}

		[BindingProperty("Tier")]
		public int Tier
		{
			set
			{
				_tierImage.SetSoldierTierIconAsync(this.GetAssetManager(), value);
			}
		}

		[BindingProperty("Name")]
		public string Name
		{
			set
			{
				_nameText.text = value;
			}
		}

		[BindingProperty("Quantity")]
		public long Quantity
		{
			set
			{
				// The quantity is shown with digit separators.
				_quantityText.text = value.ToSeparateString();
			}
		}
	}

	public partial class CitySummarySoldierItemizationContent
	{
		public CitySummarySoldierItemizationContentModel ViewModel
		{
			get { return (CitySummarySoldierItemizationContentModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// A null source keeps the current row as it is. A model of another type throws
			// InvalidCastException naming the type received.
			if (source == null || this == null)
			{
				return;
			}
			var model = source as CitySummarySoldierItemizationContentModel;
			if (model == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.CitySummary.CitySummarySoldierItemizationContentModel");
			}
			base.SetData(source);
			SetData(model);
		}

		/// <summary>
		/// Unlike the building row, no step follows the setters, since each property here writes
		/// its own control.
		/// </summary>
		private void SetData(CitySummarySoldierItemizationContentModel data)
		{
			Index = data.Index;
			Type = data.Type;
			Tier = data.Tier;
			Name = data.Name;
			Quantity = data.Quantity;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			// Notifications are ignored unless the data context is this model type.
			var model = DataContext as CitySummarySoldierItemizationContentModel;
			if (model == null)
			{
				return;
			}
			if (e.PropertyName == "Index")
			{
				Index = model.Index;
			}
			if (e.PropertyName == "Type")
			{
				Type = model.Type;
			}
			if (e.PropertyName == "Tier")
			{
				Tier = model.Tier;
			}
			if (e.PropertyName == "Name")
			{
				Name = model.Name;
			}
			if (e.PropertyName == "Quantity")
			{
				Quantity = model.Quantity;
			}
		}
	}

	public class CitySummarySoldierItemizationContentModel : IIndexedContentModel
	{
		private DataModels.Soldier _soldier;

		/// <summary>
		/// The index is written only through this explicit interface member, and the public Index
		/// below is read-only.
		/// </summary>
		int IIndexedContentModel.Index
		{
			get { return index; }
			set { index = value; }
		}

		int index;

		/// <summary>
		/// Only the soldier is kept. Type and Tier are read from its SoldierMaster on each access,
		/// and Name and Quantity from the soldier itself.
		/// </summary>
		public CitySummarySoldierItemizationContentModel(SoldierModel model, DataModels.Soldier soldier, bool showHourlyOutgo = true)
		{
			_soldier = soldier;
		}

		public SoldierType Type
		{
			get
			{
				return _soldier.SoldierMaster.Type;
			}
		}

		public int Tier
		{
			get
			{
				return _soldier.SoldierMaster.Tier;
			}
		}

		public string Name
		{
			get
			{
				return _soldier.Name;
			}
		}

		public long Quantity
		{
			get
			{
				return _soldier.Quantity;
			}
		}

		public int Index
		{
			get { return index; }
		}
	}
}
