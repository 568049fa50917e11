/*
 * Draws one row of the level-up skill summary: an icon, a name, the available value with its gain
 * in green, and a background whose transparency alternates by row index. OnStart binds the model
 * when the data context changes, when selected properties change, and once at start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.Common.Drama;
using Belsavio.Models;
using Belsavio.ResourceModel;

namespace Belsavio
{
	[DataContextType(typeof(ValiantLevelupSummaryContentModel))]
	public class ValiantLevelupSummaryContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Image _iconImage;

		[SerializeField]
		private Text _labelText;

		[SerializeField]
		private Text _valueText;

		[SerializeField]
		private Image _backgroundImage;

		Type IDataContextType.DataContextType{ get { return typeof(ValiantLevelupSummaryContentModel); } }

		public new ValiantLevelupSummaryContentModel ViewModel
		{
			get{ return (ValiantLevelupSummaryContentModel)DataContext; }
		}

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context leaves the row showing its last values.
					if (ViewModel == null)
					{
						return;
					}
					SetBindingThis(ViewModel);
					SetName(ViewModel == null ? null : ViewModel.Name);
					SetIndex(ViewModel == null ? 0 : ViewModel.Index);
					SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
					case "Name":
						SetName(ViewModel == null ? null : ViewModel.Name);
						break;
					// AvailableValue and GainedValue are drawn only by SetBindingThis, so a change
					// to either one alone does not update the value text.
					case "AvailableValue":
						break;
					case "GainedValue":
						break;
					case "Index":
						SetIndex(ViewModel == null ? 0 : ViewModel.Index);
						break;
					case "ImageId":
						SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
						break;
					default:
						break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
				SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetImageId(int value)
		{
			_iconImage.SetValiantSkillTreeIconAsync(this.GetAssetManager(), value);
		}

		/// <summary>
		/// For example, AvailableValue 5 with GainedValue 2 gives "5(+2)" with "+2" in green, and a
		/// gain of 0 gives "5(0)" with no plus sign.
		/// </summary>
		private void SetBindingThis(ValiantLevelupSummaryContentModel value)
		{
			var prefix = value.GainedValue > 0 ? "+" : string.Empty;
			var gainedValue = ColorExtension.ToRichText(prefix + value.GainedValue, ColorConstants.Green);
			_valueText.text = string.Format("{0}({1})", value.AvailableValue, gainedValue);
		}

		private void SetName(string value)
		{
			_labelText.text = value;
		}

		/// <summary>
		/// Even indices get half alpha and odd ones a fully transparent background, so rows 0, 2
		/// and 4 are shaded while rows 1, 3 and 5 are not. A negative odd index yields -1 and also
		/// stays transparent. Only alpha changes; the RGB channels are kept.
		/// </summary>
		private void SetIndex(int value)
		{
			var color = _backgroundImage.color;
			color.a = value % 2 == 0 ? 0.5f : 0f;
			_backgroundImage.color = color;
		}
	}
}
