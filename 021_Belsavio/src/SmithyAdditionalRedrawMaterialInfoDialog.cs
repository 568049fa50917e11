/*
 * Shows one material's name, thumbnail, grade, held quantity and description in a simple dialog
 * that can be closed. SetBindingThis copies these values from the view model's Material whenever a
 * view model is present at start or newly assigned. No property change updates them afterwards,
 * because the switch handles no names. The close button is wired once in StartInternal.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio
{
	[DataContextType(typeof(SmithyAdditionalRedrawMaterialInfoDialogModel))]
	public class SmithyAdditionalRedrawMaterialInfoDialog : TaskNavigation.Navigatables.Dialogs.DialogBase, IDataContextType
	{
		#region SerializeFields
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _titleText;

		[UnityEngine.SerializeField]
		private ContentControl _thumbnailContent;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _gradeLabelText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _gradeText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _quantityLabelText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _quantityText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _descriptionHeaderText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _descriptionText;

		[UnityEngine.SerializeField]
		private CommonButton _closeButton;
		#endregion

		public SmithyAdditionalRedrawMaterialInfoDialog()
		{
		}

		Type IDataContextType.DataContextType
		{
			get { return typeof(SmithyAdditionalRedrawMaterialInfoDialogModel); }
		}

		public SmithyAdditionalRedrawMaterialInfoDialogModel ViewModel
		{
			get { return (SmithyAdditionalRedrawMaterialInfoDialogModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetBindingThis(ViewModel);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			// The fixed labels are localized once at start; only the values beside them come from
			// the material.
			_gradeLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Grade;
			_quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.NumberHeld;
			_descriptionHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;

			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Close;

			// The close handler does not capture the view model, so it is wired once here rather
			// than in SetBindingThis, and its subscription goes into Disposables.
			Disposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				Close();
			}));
		}

		private void SetBindingThis(SmithyAdditionalRedrawMaterialInfoDialogModel value)
		{
			var material = value.Material;
			_titleText.text = material.Name;
			// The thumbnail gets its own content model, built from the same material with quantity
			// display mode.
			_thumbnailContent.DataContext = new MaterialThumbnailContentModel(material, QuantityDisplayMode.Quantity, false);
			_gradeText.text = material.DisplayGrade.FormatGrade();
			// The quantity uses ToSeparateString, the same formatting the redraw dialog uses for
			// its cost.
			_quantityText.text = material.Quantity.ToSeparateString();
			_descriptionText.text = material.Description;
		}
	}
}
