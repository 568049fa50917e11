/*
 * Shows the bonuses that apply to one soldier type and tier: a type icon, a tier icon, the soldier
 * name, and rows of ability icon, label and value. SoldierTypeBonusContentModel computes
 * everything once in its constructor from a SoldierModel. The view pushes each model property into
 * the UI through write-only binding properties. SetData applies every property when a model
 * arrives, and SourcePropertyChanged applies again only the one it is told has changed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
	[DataContextType(typeof(SoldierTypeBonusContentModel))]
	public class SoldierTypeBonusContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		public SoldierTypeBonusContent() :base() { }



		public SoldierTypeBonusContentModel ViewModel { get { return (SoldierTypeBonusContentModel)DataContext; } }

		Type IDataContextType.DataContextType { get { return typeof(SoldierTypeBonusContentModel); } }

		[SerializeField]
		private Image _typeImage;

		[SerializeField]
		private Image _tierImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private System.Collections.Generic.List<Image> _iconImages;

		[SerializeField]
		private System.Collections.Generic.List<Text> _labelTexts;

		[SerializeField]
		private System.Collections.Generic.List<Text> _valueTexts;

		/// <summary>
		/// Icons are set through the asset manager this view obtains. These setters have no getter,
		/// so values only flow from the model to the view.
		/// </summary>
		[BindingProperty("Type")]
		public global::Belsavio.DataModels.SoldierType Type {
			set {
				this._typeImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value);
			}
		}

		[BindingProperty("Tier")]
		public int Tier {
			set {
				this._tierImage.SetSoldierTierIconAsync(this.GetAssetManager(), value);
			}
		}

		[BindingProperty("Name")]
		public string Name {
			set {
				this._nameText.text = value;
			}
		}

		[BindingProperty("Abilities")]
		public global::Belsavio.DataModels.AbilityDisplay[] Abilities {
			set {
				// Pairs each ability with its position, so ability k fills the k-th icon, label
				// and value entries. The serialized lists need at least as many entries as the
				// array, which the model builds with four abilities.
				foreach (var i in value.Select((v, i) => new { v, i }))
				{
					this._iconImages[i.i].SetAbilityCodeIconAsync(this.GetAssetManager(), i.v.Master.Code);
					this._labelTexts[i.i].text = i.v.Name;
					this._valueTexts[i.i].text = i.v.FormattedValue;
				}
			}
		}

		/// <summary>
		/// A null source returns with no change. A non-null source of another type throws
		/// InvalidCastException before the base class receives it, and a valid one goes to the base
		/// first and then to every UI element.
		/// </summary>
		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			var model = source as SoldierTypeBonusContentModel;

			if (model == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.SoldierTypeBonusContentModel");
			}

			base.SetData(source);
			SetData(model);
		}

		private void SetData(SoldierTypeBonusContentModel data)
		{
			this.Type = data.Type;
			this.Tier = data.Tier;
			this.Name = data.Name;
			this.Abilities = data.Abilities;
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var outSideData = this.DataContext as SoldierTypeBonusContentModel;

			if (outSideData == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var dataModel = this.DataContext as SoldierTypeBonusContentModel;

			if (dataModel == null)
			{
				return;
			}

			// Each check compares against a model property name, so a name not listed here updates
			// nothing.
			if (e.PropertyName == "Type")
			{
				this.Type = dataModel.Type;

			}

			if (e.PropertyName == "Tier")
			{
				this.Tier = dataModel.Tier;

			}

			if (e.PropertyName == "Name")
			{
				this.Name = dataModel.Name;

			}

			if (e.PropertyName == "Abilities")
			{
				this.Abilities = dataModel.Abilities;

			}
		}

	}

	public class SoldierTypeBonusContentModel
	{
		/// <summary>
		/// Name comes from the soldier master found for this type and tier. Attack and defense
		/// gains are looked up by type alone, while creation speed and cost also take the tier, so
		/// two tiers of one type share attack and defense values.
		/// </summary>
		public SoldierTypeBonusContentModel(global::Belsavio.DataModels.SoldierType type, int tier, global::Belsavio.Models.SoldierModel model)
		{
			this.Type = type;
			this.Tier = tier;

			var soldierMaster = model.GetSoldierMaster(type, tier);
			this.Name = soldierMaster.Name;

			var attack = new DataModels.AbilityDisplay(
				DataModels.AbilityCode.Attack.With(DataModels.AbilityType.Gain),
				model.GetActiveBoostedGain(DataModels.ParameterCode.Attack, type),
				model.Masters);

			var defense = new DataModels.AbilityDisplay(
				DataModels.AbilityCode.Defense.With(DataModels.AbilityType.Gain),
				model.GetActiveBoostedGain(DataModels.ParameterCode.Defense, type),
				model.Masters);

			var soldierCreationSpeed = new DataModels.AbilityDisplay(
				DataModels.AbilityCode.SoldierCreationSpeed.With(DataModels.AbilityType.Gain),
				model.GetActiveBoostedGain(DataModels.ParameterCode.SoldierCreationSpeed, type, tier),
				model.Masters);

			var soldierCreationCost = new DataModels.AbilityDisplay(
				DataModels.AbilityCode.SoldierCreationCost.With(DataModels.AbilityType.Gain),
				model.GetActiveBoostedGain(DataModels.ParameterCode.SoldierCreationCost, type, tier),
				model.Masters);

			// The array order fixes which view row each ability occupies: attack, defense,
			// creation speed, then creation cost.
			this.Abilities = new global::Belsavio.DataModels.AbilityDisplay[] {
				attack,
				defense,
				soldierCreationSpeed,
				soldierCreationCost
			};
		}

		public global::Belsavio.DataModels.SoldierType Type
		{
			get;
			private set;
		}

		public int Tier
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			private set;
		}

		public global::Belsavio.DataModels.AbilityDisplay[] Abilities
		{
			get;
			private set;
		}
	}
}
