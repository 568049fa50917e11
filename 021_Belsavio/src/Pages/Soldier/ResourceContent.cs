/*
 * Shows one resource entry: a parameter icon and a quantity formatted with FormatSummary(2), with
 * the quantity text turned red when the model is flagged negative. SetData checks that the
 * incoming object is a ResourceContentModel, hands it to the base, then applies the flag and the
 * text. Later IsNegative change notifications from the source re-apply only the colour. The text's
 * starting colour is saved in OnInitialized so a false flag can restore it, so that step must run
 * before IsNegative is first set.
 */
using System.Runtime;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.UI;
using UniRx;
using Belsavio.ResourceModel;
using Color = UnityEngine.Color;

namespace Belsavio.Pages.Soldier
{
	[DataContextType(typeof(ResourceContentModel))]
	public class ResourceContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField] Image _iconImage;
		[SerializeField] Text _quantityText;

		Color _defaultColor;

		protected override void OnInitialized(CancellationToken ct)
		{
			// Colorの初期値保持
			_defaultColor = _quantityText.color;
		}

		/// <summary>
		/// Write-only; the name ties it to the model's IsNegative.
		/// </summary>
		[BindingProperty("IsNegative")]
		public bool IsNegative
		{
			set
			{
				if (value)
				{
					_quantityText.color = ColorConstants.Red;
				}
				else
				{
					_quantityText.color = _defaultColor;
				}
			}
		}

		void OnDataInitialized(ResourceContentModel data)
		{
			// The icon is requested only when the image has no sprite yet, so an existing sprite
			// is kept and repeated data does not fetch it again.
			if (_iconImage.sprite == null)
			{
				_iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), data.Resource.Code);
			}
			_quantityText.text = data.Resource.Value.FormatSummary(2);
		}

		public ResourceContentModel ViewModel
		{
			get { return (ResourceContentModel)DataContext; }
		}

		Type IDataContextType.DataContextType
		{
			get { return typeof(ResourceContentModel); }
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			var sourceViewModel = source as ResourceContentModel;

			if (sourceViewModel == null)
			{
				// A non-null source of any other type is an error rather than being skipped.
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.ResourceContentModel");
			}

			base.SetData(source);

			SetData(sourceViewModel);
		}

		void SetData(ResourceContentModel data)
		{
			IsNegative = data.IsNegative;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var dc = DataContext as ResourceContentModel;
			if (dc == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var dc = DataContext as ResourceContentModel;
			if (dc == null)
			{
				return;
			}

			switch (e.PropertyName)
			{
				// Only IsNegative is re-applied here; other property changes leave the icon and
				// quantity text as they are.
				case "IsNegative":
					IsNegative = dc.IsNegative;
					break;
			}
	}
	}
}
