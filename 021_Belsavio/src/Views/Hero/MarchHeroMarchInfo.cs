/*
 * Shows a hero's march info on the march screen: availability text using the plain Format of the
 * availability, the hero thumbnail in a child content control, and an energy slider with its text.
 * It binds to a HeroMarchInfoModel. SetData pushes all four properties at once and
 * SourcePropertyChanged pushes only the changed one, while the energy icon is loaded at start
 * without any model.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using Belsavio.Pages.Field;
using Belsavio.Pages.March;

namespace Belsavio.Views.Hero
{
	[DataContextType(typeof(HeroMarchInfoModel))]
	public class MarchHeroMarchInfo : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		public MarchHeroMarchInfo() :base() { }


		[SerializeField]
		private Text _availabilityText;

		[SerializeField]
		private ContentControl _thumbnailContent;

		[SerializeField]
		private Image _energyIconImage;

		[SerializeField]
		private Slider _energySlider;

		[SerializeField]
		private Text _energySliderText;

		Type IDataContextType.DataContextType { get { return typeof(HeroMarchInfoModel); } }

		protected override void StartInternal()
		{
			base.StartInternal();

			// Loaded at start because the icon is the same for every model. The task goes to
			// FireAndForget instead of being awaited.
			this._energyIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy).FireAndForget();
		}
		[BindingProperty("HeroThumbnail")]
		public HeroThumbnailContentModel HeroThumbnail
		{
			set
			{
				this._thumbnailContent.DataContext = value;
			}
		}

		[BindingProperty("EnergyDegree")]
		public float EnergyDegree
		{
			set
			{
				// Unity's Slider clamps the value to its minimum and maximum, so with a 0 to 1
				// range an EnergyDegree of -0.2 shows as empty.
				this._energySlider.value = value;
			}
		}

		[BindingProperty("EnergyDegreeText")]
		public string EnergyDegreeText
		{
			set
			{
				this._energySliderText.text = value;
			}
		}

		[BindingProperty("Availability")]
		public ValiantAvailability Availability
		{
			set
			{
				this._availabilityText.text = value.Format();
			}
		}

		/// <summary>
		/// Throws InvalidCastException if DataContext holds another type, and yields null when it
		/// is empty.
		/// </summary>
		public HeroMarchInfoModel ViewModel { get { return (HeroMarchInfoModel)DataContext; } }

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			var model = source as HeroMarchInfoModel;

			if (model == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Views.Hero.HeroMarchInfoModel");
			}

			// The base receives the source before the UI is filled from the typed model.
			base.SetData(source);
			SetData(model);
		}

		private void SetData(HeroMarchInfoModel data)
		{
			this.HeroThumbnail = data.HeroThumbnail;
			this.EnergyDegree = data.EnergyDegree;
			this.EnergyDegreeText = data.EnergyDegreeText;
			this.Availability = data.Availability;
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var outSideData = this.DataContext as HeroMarchInfoModel;

			if (outSideData == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var dataModel = this.DataContext as HeroMarchInfoModel;

			if (dataModel == null)
			{
				return;
			}

			// Each name is checked separately, so an unlisted property name changes nothing.
			if (e.PropertyName == "HeroThumbnail")
			{
				this.HeroThumbnail = dataModel.HeroThumbnail;

			}

			if (e.PropertyName == "EnergyDegree")
			{
				this.EnergyDegree = dataModel.EnergyDegree;

			}

			if (e.PropertyName == "EnergyDegreeText")
			{
				this.EnergyDegreeText = dataModel.EnergyDegreeText;

			}

			if (e.PropertyName == "Availability")
			{
				this.Availability = dataModel.Availability;

			}
		}

	}
}
