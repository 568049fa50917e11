/*
 * Shows another player's hero: the owner's profile strip, the hero's model, name and level, and a
 * two-column equipment grid. The bound ValiantOthersPageModel is pushed into the User, Valiant and
 * EquipmentContents setters once in SetData, and again for each matching change notification.
 * Icons and the hero model load asynchronously through the asset manager, so the setters do not
 * wait for them. AwaitReturn lets the caller wait for the back button.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine.UI;
using WelneLio.UI;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Views.User;

namespace Belsavio.Pages.Valiant
{
	[DataContextType(typeof(ValiantOthersPageModel))]
	public class ValiantOthersView : CommonView, ICommonSuppressibleDialogUser, IDataContextType, IGoldConsumptionDialogUser, ResourceModel.IAssetConsumer
	{
		#region Serialized Field

		[SerializeField] ContentControl _userThumbnailContent = default;
		[SerializeField] Image _memorialTitleImage = default;
		[SerializeField] Text _memorialTitleText = default;
		[SerializeField] Image _allianceRankImage = default;
		[SerializeField] Image _allianceAssignmentImage = default;
		[SerializeField] Text _userNameText = default;

		[SerializeField] GameObject _heroContainer = default;
		[SerializeField] Text _heroLabelText = default;
		[SerializeField] Text _heroNameText = default;
		[SerializeField] Text _levelLabelText = default;
		[SerializeField] Text _levelText = default;

		[SerializeField] ListView _equipmentListView = default;

		[SerializeField] Text _powerLabelText = default;
		[SerializeField] Text _powerText = default;

		[SerializeField] CommonButton _returnButton = default;

		#endregion

		/// <summary>
		/// Set when the hero model load succeeds; while it is still null, each Valiant assignment
		/// starts a load into the hero container.
		/// </summary>
		GameObject _valiantPrefab;

		#region IDataContextType implementations

		Type IDataContextType.DataContextType
		{
			get { return typeof(ValiantOthersPageModel); }
		}

		#endregion

		/// <summary>
		/// Only the fixed labels are set here; the values come from the binding setters.
		/// </summary>
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_heroLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hero;
			_levelLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Level;
			_powerLabelText.text = global::I2.Loc.ScriptLocalization.TermDefinition_Common.HeroPower;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
		}

		#region ViewModel Change Compute

		#region Property Change

		[BindingProperty("User")]
		public DataModels.User User
		{
			set
			{
				// The thumbnail gets its own model, built from the user with the flag true and the
				// alliance-button menu mode.
				var model = new UserThumbnailContentModel(value, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
				_userThumbnailContent.DataContext = model;

				// The title, rank and assignment parts are each set only when their data exists;
				// otherwise the previous image or text stays as it was.
				if (value.MemorialTitle != null) {
					var memorialTitle = value.MemorialTitle;
					// The title icon load is tied to CancelOnUnsubscribed and is not awaited.
					_memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), memorialTitle, this.CancelOnUnsubscribed).FireAndForget();
					_memorialTitleText.text = memorialTitle.Name;
				}

				if (value.AllianceMembership != null) {
					_allianceRankImage.SetAllianceRankIconAsync(this.GetAssetManager(), value.AllianceMembership.Rank);
				}

				int? allianceAssignmentImageId = value.AllianceAssignmentImageId;
				if (allianceAssignmentImageId.HasValue) {
					_allianceAssignmentImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), allianceAssignmentImageId.Value);
				}

				_userNameText.text = value.GetDisplayName();
			}
		}

		[BindingProperty("Valiant")]
		public DataModels.IValiant Valiant
		{
			set
			{
				if (_valiantPrefab == null)
				{
					this._heroContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), value.ImageId)
						.OnSuccess(obj => { _valiantPrefab = obj; })
						.FireAndForget();
				}

				_heroNameText.text = value.Name;
				_levelText.text = value.Level.ToString();

				// The power text is cleared on every assignment, and nothing in this view fills
				// it.
				_powerText.text = string.Empty;
			}
		}

		[BindingProperty("EquipmentContents")]
		public ValiantEquipmentContentModel[] EquipmentContents
		{
			set
			{
				_equipmentListView.ItemsSource = value;
			}
		}
		#endregion
		#endregion

		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set on each call. The task completes on the first click after
			// the call and is cancelled through ct.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		/// <summary>
		/// Unity calls this when the RectTransform size changes. The horizontal spacing is
		/// recomputed so that two cells plus padding fill the view width. For example, with width
		/// 700, padding 20 and cell width 300, spacing.x becomes 700 - 20 - 600 = 80. The vertical
		/// spacing is kept.
		/// </summary>
		private void OnRectTransformDimensionsChange()
		{
			Rect viewArea = GetComponent<RectTransform>().rect;
			
			var layout = _equipmentListView.GetComponent<GridLayoutGroup>();
			var padding = layout.padding.horizontal;
			Vector2 cellSize = layout.cellSize;
			Vector2 spacing = layout.spacing;
			spacing.x = viewArea.width - padding - cellSize.x * 2;
			layout.spacing = spacing;
		}

		#region ViewModel Setter

		public ValiantOthersPageModel ViewModel
		{
			get
			{
				return (ValiantOthersPageModel)DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// Unity's equality makes this == null true once the component is destroyed, so late
			// models are ignored; a non-null model of another type throws.
			if (source == null || this == null)
			{
				return;
			}
			var castSource = source as ValiantOthersPageModel;
			if (castSource == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Valiant.ValiantOthersPageModel");
			}
			base.SetData(source);
			SetData(castSource);
		}

		private void SetData(ValiantOthersPageModel data)
		{
			// The User cast throws if the model's user is not a DataModels.User. The properties
			// are pushed in the order user, hero, then equipment.
			User = (DataModels.User)data.User;
			Valiant = data.Valiant;
			EquipmentContents = data.EquipmentContents;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var dataContextCast = DataContext as ValiantOthersPageModel;
			if (dataContextCast == null) return;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var dataContextCast = DataContext as ValiantOthersPageModel;
			if (dataContextCast == null) return;

			// Each matching name re-pushes only that property; other names are ignored.
			if (e.PropertyName == "User")
			{
				User = (DataModels.User)dataContextCast.User;
			}

			if (e.PropertyName == "Valiant")
			{
				Valiant = dataContextCast.Valiant;
			}

			if (e.PropertyName == "EquipmentContents")
			{
				EquipmentContents = dataContextCast.EquipmentContents;
			}
		}
		#endregion
	}
}
