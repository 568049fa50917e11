/*
 * Shows one material that a requirement needs: its thumbnail, name and held quantity, and, when it
 * falls short, the lacking amount in red with a lack icon. The RequirementMaterial in DataContext
 * is bound at start and on each non-null context change, and every field is rewritten on each
 * bind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio
{
	[DataContextType(typeof(RequirementMaterial))]
	public class RequirementMaterialContent : CommonView, IDataContextType
	{
		[SerializeField]
		private ContentControl _thumbnailContentControl;

		[SerializeField]
		private Image _lackIconImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _preItemValueText;

		[SerializeField]
		private Text _postItemLabelText;

		[SerializeField]
		private Text _postItemValueText;

		Type IDataContextType.DataContextType
		{
			get { return typeof (RequirementMaterial); }
		}

		public new RequirementMaterial ViewModel
		{
			get { return (RequirementMaterial) DataContext; }
		}

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(RequirementMaterial value)
		{
			// The label text is set on every bind but is only shown when the material is lacking.
			_postItemLabelText.text = ScriptLocalization.TermDefinition_RequirementMaterialContent.QuantityOfLack;
			var color = (value.Sufficiency == RequirementSufficiency.Enough
				? ThumbnailContentModelBase.ColorTransitionType.WhiteToWhite
				: ThumbnailContentModelBase.ColorTransitionType.WhiteToRed);
			// A new thumbnail model is built on each bind, tinting from white to red when the
			// material is not Enough.
			_thumbnailContentControl.DataContext = new MaterialThumbnailContentModel(value.Material.GetMaterial(), QuantityDisplayMode.AvailableQuantity, false)
			{
				ColorTransition = color
			};
			_nameText.text = value.Name;
			var isLack = value.Sufficiency != RequirementSufficiency.Enough;
			_lackIconImage.gameObject.SetActive(isLack);
			_preItemValueText.text = value.CurrentQuantity.ToSeparateString();
			// Holding 12 of a required 5 gives 7, and holding 5 of 12 also gives 7; the color and
			// label visibility tell the two cases apart.
			_postItemValueText.text = (Mathf.Abs(value.CurrentQuantity - value.Value)).ToSeparateString();
			_postItemValueText.color = isLack ? ColorConstants.Red : ColorConstants.Black;
			_postItemLabelText.gameObject.SetActive(isLack);
		}
	}
}
