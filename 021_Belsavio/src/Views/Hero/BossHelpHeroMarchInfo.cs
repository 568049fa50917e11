/*
 * Shows a hero's march info in the boss help context: the hero thumbnail through a child content
 * control, an energy slider with its text, and an availability message formatted for the field
 * boss. The energy icon is loaded once at start, apart from any data. The other elements come from
 * a HeroMarchInfoModel, applied in full by SetData and property by property by
 * SourcePropertyChanged.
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
	public class BossHelpHeroMarchInfo : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		public BossHelpHeroMarchInfo() :base() { }


		[SerializeField]
		private ContentControl _thumbnailContent;

		[SerializeField]
		private Image _energyIconImage;

		[SerializeField]
		private Slider _energySlider;

		[SerializeField]
		private Text _energySliderText;

		[SerializeField]
		private Text _availabilityText;

		Type IDataContextType.DataContextType { get { return typeof(HeroMarchInfoModel); } }

		protected override void StartInternal()
		{
			base.StartInternal();

			// The icon does not depend on the model, so it is requested once here, and the
			// returned task is not awaited.
			this._energyIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy).FireAndForget();
		}
		[BindingProperty("HeroThumbnail")]
		public HeroThumbnailContentModel HeroThumbnail
		{
			set
			{
				// Handing the nested model to the child control as its DataContext lets that
				// control render the thumbnail.
				this._thumbnailContent.DataContext = value;
			}
		}

		[BindingProperty("EnergyDegree")]
		public float EnergyDegree
		{
			set
			{
				// A Unity Slider clamps its value into its range, so with the default 0 to 1 range
				// an EnergyDegree of 1.4 shows as a full bar.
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
				this._availabilityText.text = value.FormatForMarchFieldBossMessage();
			}
		}

		public HeroMarchInfoModel ViewModel { get { return (HeroMarchInfoModel)DataContext; } }

		/// <summary>
		/// A null source returns without change. Any other source that is not a HeroMarchInfoModel
		/// throws before the base class sees it.
		/// </summary>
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

			// Only the property named in the notification is applied again.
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
