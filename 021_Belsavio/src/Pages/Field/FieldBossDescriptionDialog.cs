/*
 * Shows a field boss's name and description in a dialog with a localized title and a close button.
 * The model copies both strings from the boss's FieldBossMaster when it is built. The dialog
 * writes them into its text fields at start and again each time its data context changes.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldBossDescriptionDialogModel))]
	public class FieldBossDescriptionDialog : DialogBase, IDataContextType
	{
		#region Serialized Field

		[SerializeField] private Text _titleText = default;
		[SerializeField] private Text _nameText = default;
		[SerializeField] private Text _descriptionText = default;
		[SerializeField] private CommonButton _closeButton = default;

		#endregion

		#region IDataContextType implementations

		Type IDataContextType.DataContextType
		{
			get { return typeof(FieldBossDescriptionDialogModel); }
		}

		#endregion

		#region ViewModel Setter

		public FieldBossDescriptionDialogModel ViewModel
		{
			get
			{
				return (FieldBossDescriptionDialogModel)DataContext;
			}
		}

		/// <summary>
		/// Called from StartInternal. The subscription covers later data contexts, and the direct
		/// call fills the texts for a model already set before start. With no model, both steps are
		/// skipped and the texts keep their earlier values.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(
				dc =>
				{
					if (ViewModel == null) return;
					SetName(ViewModel == null ? null : ViewModel.Name);
					SetDescription(ViewModel == null ? null : ViewModel.Description);
				});

			if (ViewModel != null)
			{
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetDescription(ViewModel == null ? null : ViewModel.Description);
			}
		}
		#endregion

		protected override void StartInternal()
		{
			OnStart();
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDescriptionDialog.MonsterInformation;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				Close();
			}));
		}

		private void SetName(string value)
		{
			_nameText.text = value;
		}

		private void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

	}

	public class FieldBossDescriptionDialogModel
	{
		/// <summary>
		/// The strings are captured at construction, so the dialog shows later boss changes only
		/// through a new model.
		/// </summary>
		public FieldBossDescriptionDialogModel(DataModels.FieldBoss boss)
		{
			Name = boss.FieldBossMaster.Name;
			Description = boss.FieldBossMaster.Description;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }
	}
}
