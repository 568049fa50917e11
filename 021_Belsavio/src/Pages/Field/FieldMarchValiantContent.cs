/*
 * Row view for one hero in the march setup. It shows the thumbnail through a nested
 * ContentControl, the hero's name, a participate button and a check icon. SetData pushes the
 * thumbnail and the selection state, then subscribes to the button for the current data context;
 * each click flips IsSelected. A reported IsSelected change is copied into the model by
 * OnPropertyChanged, and model changes come back through SourcePropertyChanged.
 */
using System;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;


using WelneLio;
using WelneLio.UI.Controls;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldMarchValiantContentModel))]
	public class FieldMarchValiantContent : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser
	{
		#region 変数
		[SerializeField]
		private ContentControl _thumbnailContent;
		[SerializeField]
		private Text _heroNameText;
		[SerializeField]
		private CommonButton _selectButton;
		[SerializeField]
		private CanvasGroup _checkIconCanvasGroup;
		/// <summary>
		/// Backing field for IsSelected; the check icon follows it.
		/// </summary>
		private bool _isSelected;

		#endregion

		#region DataContextの型

		/// <summary>
		/// DataContextの型
		/// </summary>
		Type IDataContextType.DataContextType { get { return typeof(FieldMarchValiantContentModel); } }

		#endregion

		#region 初期化

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			// The label is set once at initialization and does not depend on the data.
			_selectButton.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldMarchValiantContent.Participate;
		}

		#endregion

		#region HeroThumbnail

		/// <summary>
		/// データバインド用
		/// </summary>
		[BindingProperty("HeroThumbnail")]
		public HeroThumbnailContentModel HeroThumbnail { set { _thumbnailContent.DataContext = value; } }

		#endregion

		#region IsSelected

		/// <summary>
		/// 選択されているかどうか
		/// </summary>
		[BindingProperty("IsSelected")]
		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				// Alpha is only updated when SetProperty reports a change. An assignment of false
				// while the field is already false therefore leaves the icon at whatever alpha it
				// had before.
				if(SetProperty(ref _isSelected, value))
				{
					_checkIconCanvasGroup.alpha = (_isSelected) ? 1 : 0;
				}
			}
		}
		#endregion

		#region OnDataContextChanged(…)

		private void OnDataInitialized(FieldMarchValiantContentModel data)
		{
			_heroNameText.text = data.Name;

			// Kept in DataContextDisposables, the collection tied to the current data context
			// rather than to the view's whole lifetime.
			DataContextDisposables.Add(
				_selectButton.Click.Subscribe(_ =>
				{
					// Each click toggles the flag: false becomes true, and true becomes false.
					IsSelected = !IsSelected;
				}));
		}

		#endregion

		#region ViewModel

		public FieldMarchValiantContentModel ViewModel { get { return (FieldMarchValiantContentModel)this.DataContext; } }
		protected override void SetData(object source)
		{
			// A null source or a destroyed view is skipped, and any other type throws.
			if (source == null || this == null) { return; }
			var viewModel = (source as FieldMarchValiantContentModel);
			if (viewModel == null) { throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Field.MarchValiantContentModel"); }
			base.SetData(source);
			SetData(viewModel);
		}

		private void SetData(FieldMarchValiantContentModel data)
		{
			// The thumbnail model is handed to the nested ContentControl, which does its own
			// binding.
			this.HeroThumbnail = data.HeroThumbnail;
			// The selection is applied before the click subscription exists, so setting up the row
			// does not go through the button path.
			this.IsSelected = data.IsSelected;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMarchValiantContentModel;
			if (viewModel == null) { return; }
			// Only IsSelected flows from the view back to the model.
			if (e.PropertyName == "IsSelected") { viewModel.IsSelected = this.IsSelected; }
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMarchValiantContentModel;
			if (viewModel == null) { return; }
			if (e.PropertyName == "HeroThumbnail") { this.HeroThumbnail = viewModel.HeroThumbnail; }
			if (e.PropertyName == "IsSelected") { this.IsSelected = viewModel.IsSelected; }
		}

		#endregion

	}
}
