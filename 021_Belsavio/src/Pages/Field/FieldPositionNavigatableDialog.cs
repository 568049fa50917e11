/*
 * Dialog offering actions on one map coordinate. Move closes it with true; Copy puts the formatted
 * coordinate on the clipboard; Bookmark opens the bookmark editor; Close closes it without a
 * value. StartInternal sets sounds and labels, then OnStart binds the current ViewModel and
 * subscribes so that each data context change binds again. All titles and labels insert
 * GlobalPosition.Format() into localized templates.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using Belsavio.Platforms;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldPositionNavigatableDialogModel))]
	public class FieldPositionNavigatableDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IClipboardUser, IBookmarkNavigatorUser
	{
		#region 変数

		/// <summary>
		/// 座標表示テキスト
		/// </summary>
		[SerializeField]
		private Text _titleText;

		/// <summary>
		/// メニューボタンリスト
		/// </summary>
		[SerializeField]
		private System.Collections.Generic.List<CommonButton> _menuButtons;

		[SerializeField]
		private CommonButton _closeButton;

		#endregion

		#region DataContextの型

		/// <summary>
		/// DataContextの型
		/// </summary>
		Type IDataContextType.DataContextType { get { return typeof(FieldPositionNavigatableDialogModel); } }

		#endregion

		#region プロパティ

		#region ViewModel

		public FieldPositionNavigatableDialogModel ViewModel { get { return (FieldPositionNavigatableDialogModel)this.DataContext; } }

		#endregion

		#endregion

		#region メソッド

		#region OnStart

		/// <summary>
		/// The binding runs once now for the current ViewModel and again on each data context
		/// change. A null ViewModel leaves the buttons unbound and the texts unchanged.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				SetBindingThis(ViewModel);
				SetGlobalPosition(ViewModel == null ? null : ViewModel.GlobalPosition);
			});

			SetBindingThis(ViewModel);
			SetGlobalPosition(ViewModel == null ? null : ViewModel.GlobalPosition);
		}

		#endregion

		#region コントロール参照
		/// <summary>
		/// Read by index: 0 is Move, 1 is Copy and 2 is Bookmark, so at least three entries are
		/// needed.
		/// </summary>
		private CommonButton MoveButton { get { return _menuButtons[0]; } }
		private CommonButton CopyButton { get { return _menuButtons[1]; } }		
		private CommonButton BookmarkButton { get { return _menuButtons[2]; } }

		#endregion

		#region StartInternal()

		protected override void StartInternal()
		{
			base.StartInternal();
			// The close button uses the cancel sound, and the three action buttons use Ok.
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			MoveButton.Sound = SoundEffectNames.Ok;
			CopyButton.Sound = SoundEffectNames.Ok;
			BookmarkButton.Sound = SoundEffectNames.Ok;			
			OnStart();
		}

		#endregion

		#region SetBindingThis(…)

		private void SetBindingThis(FieldPositionNavigatableDialogModel value)
		{
			// With no model, no click handlers are added.
			if (value == null) { return; }			
			// Handlers go into DataContextDisposables, the collection tied to the current data
			// context.
			DataContextDisposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				Close();
			}));
			DataContextDisposables.Add(MoveButton.Click.Subscribe(_ =>
			{
				// Closing with true is how Move differs from the close button, which passes no
				// value.
				Close(true);
			}));
			DataContextDisposables.Add(CopyButton.Click.Subscribe(_ =>
			{
				// The clicked model is captured, and the copied text matches the coordinate shown
				// in the labels.
				CopyToClipboard(value.GlobalPosition.Format());
			}));
			DataContextDisposables.Add(BookmarkButton.Click.Subscribe(_ =>
			{
				// The bookmark editor receives the name, world id and position, and it is not
				// awaited, so the dialog stays open.
				this.ShowBookmarkEditDialogAsync(value.Name, value.GlobalPosition.WorldId, value.GlobalPosition.Position, NavigationToken).FireAndForget();
			}));			
		}

		private void SetGlobalPosition(DataModels.GlobalPosition value)
		{
			// A null position leaves the previous title and labels in place.
			if (value == null) { return; }
			// The coordinate is formatted once and reused in all four templates.
			var format = value.Format();
			_titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_FieldPositionNavigatableDialog.OperationOnFormat, format);
			MoveButton.Label = string.Format(I2.Loc.ScriptLocalization.TermDefinition_FieldPositionNavigatableDialog.MoveToFormat, format);
			CopyButton.Label = string.Format(I2.Loc.ScriptLocalization.TermDefinition_FieldPositionNavigatableDialog.CopyToClipboardFormat, format);
			BookmarkButton.Label = string.Format(I2.Loc.ScriptLocalization.TermDefinition_FieldPositionNavigatableDialog.BookmarkFormat, format);

		}
		#endregion

		#region クリップボードにコピーする

		private void CopyToClipboard(string position)
		{
			this.GetClipboardController().CopyToClipboard(position);
		}

		#endregion

		#endregion
	}
}
