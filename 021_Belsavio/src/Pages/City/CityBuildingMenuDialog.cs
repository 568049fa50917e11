/*
 * Shows a city building's name and primary-parameter list and offers menu buttons whose handlers
 * close the dialog with a CityMenuResult. StartInternal fills UniqueButtons and then OnStart binds
 * the current model and subscribes to data context and property changes. The custom menus are then
 * paired with buttons by index. Clicks start coroutines that close at once with a result, show a
 * warning and leave the dialog open, or open a nested upgrade or grade-list dialog and turn its
 * outcome into a menu result. When the model reports IsDeleted, the dialog closes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GeneratedCommon.Tasks;

using I2.Loc;

using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;

using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

using TaskNavigation.Navigatables.Dialogs;

using UniRx;

using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingMenuDialogModel))]
	public class CityBuildingMenuDialog : ResultDialogBase<CityMenuResult>, IComposite, IDataContextType, IDialogUser
	{
		/// <summary>
		/// Custom menus are paired with these buttons by index, so a model may offer at most four
		/// custom menus.
		/// </summary>
		private List<CommonButton> UniqueButtons = new List<CommonButton>();

		[SerializeField]
		private Text _nameText;
		[SerializeField]
		private ListView _abilityListView;
		/// <summary>
		/// Inspector order sets each button's role: 0 bottom, 1 bottom-left, 2 bottom-right, 3
		/// left, 4 right, 5 information, 6 move, so the list needs at least seven entries.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _menuButtons;
		/// <summary>
		/// Looked up by the name "ButtonIcon_" plus the menu type in SetButtonIcon.
		/// </summary>
		[SerializeField]
		private List<Sprite> _menuSprites;

		#region DataContext
		Type IDataContextType.DataContextType { get { return typeof(CityBuildingMenuDialogModel); } }
		public CityBuildingMenuDialogModel ViewModel => (CityBuildingMenuDialogModel)this.DataContext;
		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe
				(
					dc =>
					{
						// A cleared context leaves the current view and bindings as they are.
						if (this.ViewModel == null) { return; }
						SetBindingThis(this.ViewModel);
						SetPrimaryParameters(ViewModel?.PrimaryParameters);
						SetIsDeleted(ViewModel?.IsDeleted ?? false);
						SetOutline(ViewModel?.Outline);
						SetCustomMenuIsEnabled(ViewModel?.CustomMenuIsEnabled ?? false);
					}
				);
			this.SourcePropertyChangedEvent
				.Subscribe
				(
					value =>
					{
						// Names that only break are read once during binding, so later changes to
						// them do not update the view.
						switch (value.EventArgs.PropertyName)
						{
							case "PrimaryParameters": SetPrimaryParameters(ViewModel?.PrimaryParameters); break;
							case "IsDeleted": SetIsDeleted(ViewModel?.IsDeleted ?? false); break;
							case "PlaceId": break;
							case "Outline": SetOutline(ViewModel?.Outline); break;
							case "Position": break;
							case "Offset": break;
							case "CustomMenus": break;
							case "CustomMenuIsEnabled": SetCustomMenuIsEnabled(ViewModel?.CustomMenuIsEnabled ?? false); break;
							case "Movability": break;
							default:break;
						}
					}
				);
			if (this.ViewModel != null)
			{
				SetBindingThis(this.ViewModel);
				SetPrimaryParameters(ViewModel?.PrimaryParameters);
				SetIsDeleted(ViewModel?.IsDeleted ?? false);
				SetOutline(ViewModel?.Outline);
				SetCustomMenuIsEnabled(ViewModel?.CustomMenuIsEnabled ?? false);
			}
		}
		#endregion
		private CommonButton BottomButton { get { return this._menuButtons[0]; } }
		private CommonButton BottomLeftButton { get { return this._menuButtons[1]; } }
		private CommonButton BottomRightButton { get { return this._menuButtons[2]; } }
		private CommonButton LeftButton { get { return this._menuButtons[3]; } }
		private CommonButton RightButton { get { return this._menuButtons[4]; } }
		private CommonButton InformationButton { get { return this._menuButtons[5]; } }
		private CommonButton MoveButton { get { return this._menuButtons[6]; } }

		public override bool HasFadeIn => false;
		protected override void StartInternal()
		{
			base.StartInternal();
			// This order decides placement: the first custom menu goes bottom-right, then bottom,
			// right and left.
			this.UniqueButtons.Add(this.BottomRightButton);
			this.UniqueButtons.Add(this.BottomButton);
			this.UniqueButtons.Add(this.RightButton);
			this.UniqueButtons.Add(this.LeftButton);
			// The model set before the start is bound here, once the custom menus have their buttons.
			OnStart();

			// 左下は必ず固有の強化ボタンが配置される
			this.BottomLeftButton.gameObject.SetActive(true);
			this.BottomLeftButton.Label = ScriptLocalization.TermDefinition_Common.LevelUp;

			// オブジェクト名と実際の配置は異なっているため整合性を保っておく
			this.BottomLeftButton.Name = "UpgradeButton"; // 強化ボタン
			this.BottomRightButton.Name = "UniqueButton"; // 固有メニュー1
			this.BottomButton.Name = "UniqueSubButton"; // 固有メニュー2
			this.InformationButton.Name = "InformationButton"; // 詳細情報
			this.MoveButton.Name = "MoveButton"; // 移動ボタン
		}

        /// <summary>
        /// Every call adds new click subscriptions to DataContextDisposables, and each coroutine
        /// gets CancelOnDestroy so an open nested dialog is cancelled if this one is destroyed.
        /// </summary>
        private void SetBindingThis(CityBuildingMenuDialogModel model)
		{
			{
				var offset = model.Offset;
				transform.localPosition = offset;
			}
			this.DataContextDisposables.Add(
				this.BottomLeftButton
					.Click
					.Subscribe(_ => this
						.ShowUpgradeIterator(model, this.CancelOnDestroy)
						.StartCoroutine()
						.FireAndForget()));

			this.DataContextDisposables.Add(
				this.InformationButton
					.Click
					.Subscribe(_ => this
						.ShowDetailIterator(model, this.CancelOnDestroy)
						.StartCoroutine()
						.FireAndForget()));

			this.DataContextDisposables.Add(
				this.MoveButton
					.Click
					.Subscribe(_ => this
						.MoveIterator(model, this.CancelOnDestroy)
						.StartCoroutine()
						.FireAndForget()));

			// The Select index picks the button, so the third menu type gets UniqueButtons[2], the
			// right button.
			foreach (var pairArg in model.CustomMenus.Select((type, index) => new { Type = type, Button = this.UniqueButtons[index] }))
			{
				this.SetCustomMenu(model, pairArg.Button, pairArg.Type);
			}
		}

        private void SetOutline(BuildingOutline value)
        {
			this._nameText.text = value != null ? value.Name : string.Empty;
		}

		private void SetPrimaryParameters(CityBuildingPrimaryParameterContentModel[] items)
		{
			// The list is hidden when the array is empty; the model builds the array through
			// EmptyIfNull.
			this._abilityListView.gameObject.SetActive(items.Any());
			this._abilityListView.DataContext = items; // シリアライズされていないオブジェクトで代用
		}

		private void SetCustomMenuIsEnabled(bool value)
		{
			// Only the two buttons that show the first and second custom menus are affected; the
			// upgrade, information and move buttons stay usable.
			this.BottomRightButton.Interactable = value;
			this.BottomButton.Interactable = value;
		}

		private void SetIsDeleted(bool value)
		{
			if (value)
			{
				// Closes without a result, since the building no longer exists.
				Close();
			}
		}

        private void SetCustomMenu(CityBuildingMenuDialogModel model, CommonButton button, CityMenuResultType type)
		{
			// An empty format hides the button and skips its click subscription entirely.
			var text = type.Format();

			// 名前が無い場合はボタンを見えなくする
			if (string.IsNullOrEmpty(text))
			{
				button.gameObject.SetActive(false);
				return;
			}
			button.gameObject.SetActive(true);
			button.Label = text;
			SetButtonIcon(button, type);
			this.DataContextDisposables.Add(
				button
					.Click
					.Subscribe(_ => this
						.OnCustomMenuButtonClickedIterator(model, type)
						.StartCoroutine()
						.FireAndForget()));
		}

		private void SetButtonIcon(CommonButton button, CityMenuResultType type)
		{
			// The last Image found, inactive ones included, receives the icon, for example the
			// sprite named "ButtonIcon_Expedition" for CityMenuResultType.Expedition.
			var images = button.GetComponentsInChildren<Image>(true);
			var image = images.LastOrDefault();
			if (image != null)
			{
				var resourceName = "ButtonIcon_" + type.ToString();
				image.SetSprite(_menuSprites, resourceName);
			}
		}

		/// <summary>
		/// Only Expedition is checked before closing; every other type closes with that type and 0.
		/// </summary>
		private IEnumerator OnCustomMenuButtonClickedIterator(CityBuildingMenuDialogModel model, CityMenuResultType type)
		{
			switch (type)
			{
				case CityMenuResultType.Expedition:
					// The cast requires that the Expedition menu is offered only for buildings
					// whose master is a BuildingMasterExpedition.
					var master = (BuildingMasterExpedition)model.Outline.BuildingMaster;
					if (!master.CanExpedition(model.StrongholdGrade))
					{
						// The dialog is closed with None before the warning is shown, so the
						// caller gets no Expedition result.
						CloseImmediately(new CityMenuResult(CityMenuResultType.None, 0));
						string description = string.Format(ScriptLocalization.TermDefinition_CityBuildingMenuDialog.ExpeditionRequiresCityLevelAndUpFormat, master.StrongholdGradeForUse);
						yield return this.GetDialogGroup().ShowWarningMessageAsync(description);
						yield break;
					}
					break;
				default:
					break;
			}
			CloseImmediately(new CityMenuResult(type, 0));
			yield break;
		}

		/// <summary>
		/// The dialog is closed after the nested dialog finishes, whatever it returned, with None
		/// when nothing was chosen.
		/// </summary>
		private IEnumerator ShowUpgradeIterator(CityBuildingMenuDialogModel model, CancellationToken ct)
		{
			var dialogModel = model.CreateCityBuildingUpgradeDialogModel();
			var task = dialogModel.StartUpgradeDialogAsync(ct);
			yield return task;

			var result = task.Result;
			var ret = this.GetMenuResultType(result);
			Close(ret);
		}

		private IEnumerator ShowDetailIterator(CityBuildingMenuDialogModel model, CancellationToken ct)
		{
			var dialogModel = model.CreateCityBuildingGradeListDialogModel();
			var task = dialogModel.StartGradeListDialogAsync(ct);
			yield return task;

			var result = task.Result;
			var ret = this.GetMenuResultType(result);
			Close(ret);
		}

		/// <summary>
		/// Immovable and HasJob show a warning and keep this dialog open; Movable and any other
		/// value close with Move and the PlaceId.
		/// </summary>
		private IEnumerator MoveIterator(CityBuildingMenuDialogModel model, CancellationToken ct)
		{
			switch (model.Movability)
			{
				case Belsavio.DataModels.BuildingMovability.Immovable:
					yield return this.Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_CityBuildingMenuDialog.ThisBuildingCannotBeMoved);
					yield break;
				case Belsavio.DataModels.BuildingMovability.HasJob:
					yield return this.Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_CityBuildingMenuDialog.UnableToMoveDuringBuildingOrLevelingUpInProgress);
					yield break;
				case Belsavio.DataModels.BuildingMovability.Movable:
				default:
					var ret = new CityMenuResult(CityMenuResultType.Move, model.PlaceId);
					Close(ret);
					yield break;
			}
		}

		/// <summary>
		/// Only Focus carries an id, taken from result.Id; every other case uses the
		/// single-argument result.
		/// </summary>
		private CityMenuResult GetMenuResultType(CityBuildingDialogResult result)
		{
			switch (result.Type)
			{
				case CityBuildingDialogResult.UpgradeMenuType.Execute:
					return new CityMenuResult(CityMenuResultType.Upgrade);
				case CityBuildingDialogResult.UpgradeMenuType.ExecuteInstantly:
					return new CityMenuResult(CityMenuResultType.UpgradeInstantly);
				case CityBuildingDialogResult.UpgradeMenuType.Delete:
					return new CityMenuResult(CityMenuResultType.Delete);
				case CityBuildingDialogResult.UpgradeMenuType.Focus:
					return new CityMenuResult(CityMenuResultType.Focus, result.Id);
				case CityBuildingDialogResult.UpgradeMenuType.None:
				default:
					return new CityMenuResult(CityMenuResultType.None);
			}
		}

		/// <summary>
		/// Of the grade-list choices only Delete becomes a real result; anything else maps to None.
		/// </summary>
		private CityMenuResult GetMenuResultType(CityBuildingGradeListDialogModel.MenuType type)
		{
			switch (type)
			{
				case CityBuildingGradeListDialogModel.MenuType.Delete:
					return new CityMenuResult(CityMenuResultType.Delete);
				case CityBuildingGradeListDialogModel.MenuType.None:
				default:
					return new CityMenuResult(CityMenuResultType.None);
			}
		}
	}
}
