/*
 * Shows one soldier type in the march setup: its thumbnail, type and tier icons, its name, and a
 * quantity the player picks with a slider or by typing. SetData pushes MaxQuantity and
 * SelectedQuantity from the model into the controls and starts the icon loads. Later model changes
 * arrive through SourcePropertyChanged. Player edits flow the other way: a slider move or a
 * finished text edit raises a view property change, and OnPropertyChanged writes the value into
 * the model, whose SelectedQuantity setter applies its limits. The
 * _suspendingObserveToChangedSlider flag stops slider moves made by code from being treated as
 * player edits.
 */
using System;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldMarchSoldierContentModel))]
	public class FieldMarchSoldierContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private Image _thumbnailImage;
		[SerializeField]
		private Image _typeImage;
		[SerializeField]
		private Image _tierImage;
		[SerializeField]
		private Text _nameText;
		[SerializeField]
		private Slider _quantitySlider;
		[SerializeField]
		private InputField _quantityInputField;

		/// <summary>
		/// True only while the SelectedQuantitySliderValue setter assigns the slider.
		/// OnQuantitySliderValueChanged returns early while it is set, so a value pushed from the
		/// model is not written back to the model as if the player had moved the slider.
		/// </summary>
		private bool _suspendingObserveToChangedSlider;


		#region DataContextの型

		/// <summary>
		/// DataContextの型
		/// </summary>
		Type IDataContextType.DataContextType { get { return typeof(FieldMarchSoldierContentModel); } }

		#endregion


		#region 初期化

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			// The slider reports every value change, whether the player or code made it; the flag
			// check in the handler tells the two apart.
			_quantitySlider.onValueChanged.AddListener(OnQuantitySliderValueChanged);

			// Seven characters caps a typed quantity at 9999999.
			_quantityInputField.characterLimit = 7;
			// onEndEdit fires when the player finishes editing, not on each keystroke, so the
			// model is updated once per edit.
			_quantityInputField.onEndEdit.AddListener(OnQuantityInputEndEdit);
		}

		#endregion

		#region 最大投入数

		/// <summary>
		/// 最大投入数
		/// </summary>
		[BindingProperty("MaxQuantity")]
		public long MaxQuantity { set { gameObject.SetActive(value != 0); _quantitySlider.maxValue = value; } }

		#endregion

		#region 投入数

		/// <summary>
		/// 投入数(入力欄用)
		/// </summary>
		[BindingProperty("SelectedQuantity")]
		public long SelectedQuantityText
		{
			// OnPropertyChanged reads this when the text field reports an edit, so the parsed text
			// is what reaches the model.
			get { return _quantityInputField.ParseInt(); }
			set { _quantityInputField.text = value.ToString(); }
		}

		/// <summary>
		/// 投入数(スライダー用)
		/// </summary>
		[BindingProperty("SelectedQuantity")]
		public long SelectedQuantitySliderValue
		{
			// The float slider value is cast to int, which drops the fraction; for example, 12.7
			// becomes 12.
			get { return (int)_quantitySlider.value; }
			set
			{
				// The finally block clears the flag even if the assignment throws; otherwise every
				// later slider event, including real player moves, would be ignored.
				try
				{
					_suspendingObserveToChangedSlider = true;
					_quantitySlider.value = value;
				}
				finally
				{
					_suspendingObserveToChangedSlider = false;
				}
			}
		}

		#endregion

		#region OnDataContextChanged(…)
		
		/// <summary>
		/// The three icons load asynchronously through the asset manager, while the name text is
		/// set at once.
		/// </summary>
		private void OnDataInitialized(FieldMarchSoldierContentModel data)
		{
			_thumbnailImage.SetSoldierThumbnailAsync(this.GetAssetManager(), data.ImageId);
			_typeImage.SetSoldierTypeIconAsync(this.GetAssetManager(), data.Type);
			_tierImage.SetSoldierTierIconAsync(this.GetAssetManager(), data.Tier);
			_nameText.text = data.Name;
		}

		#endregion

		#region ViewModel

		public FieldMarchSoldierContentModel ViewModel { get { return (FieldMarchSoldierContentModel)this.DataContext; } }
		protected override void SetData(object source)
		{
			// A null source is ignored. Under Unity's overloaded equality, this == null is true
			// for a destroyed object, so a torn-down view does nothing.
			if (source == null || this == null) { return; }
			var viewModel = (source as FieldMarchSoldierContentModel);
			if (viewModel == null) { throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Field.FieldSoldierContentModel"); }
			base.SetData(source);
			SetData(viewModel);
		}

		/// <summary>
		/// MaxQuantity is assigned before the slider value because a Unity Slider clamps its value
		/// to maxValue; with the old maximum of 100, a new value of 250 would be cut to 100.
		/// </summary>
		private void SetData(FieldMarchSoldierContentModel data)
		{
			this.MaxQuantity = data.MaxQuantity;
			this.SelectedQuantityText = data.SelectedQuantity;
			this.SelectedQuantitySliderValue = data.SelectedQuantity;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMarchSoldierContentModel;
			if (viewModel == null) { return; }
			// Both controls write into the same model property, and the model setter may store a
			// smaller value than the one entered.
			if (e.PropertyName == "SelectedQuantityText") { viewModel.SelectedQuantity = this.SelectedQuantityText; }
			if (e.PropertyName == "SelectedQuantitySliderValue") { viewModel.SelectedQuantity = this.SelectedQuantitySliderValue; }
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMarchSoldierContentModel;
			if (viewModel == null) { return; }
			if (e.PropertyName == "MaxQuantity") { this.MaxQuantity = viewModel.MaxQuantity; }
			// One SelectedQuantity change from the model rewrites both the text field and the
			// slider, which keeps the two controls in step.
			if (e.PropertyName == "SelectedQuantity") { this.SelectedQuantityText = viewModel.SelectedQuantity; }
			if (e.PropertyName == "SelectedQuantity") { this.SelectedQuantitySliderValue = viewModel.SelectedQuantity; }
		}

		#endregion

		#region イベント

		private void OnQuantitySliderValueChanged(float value)
		{
			if (_suspendingObserveToChangedSlider) { return; }

			OnPropertyChanged("SelectedQuantitySliderValue");
		}

		private void OnQuantityInputEndEdit(string s)
		{
			OnPropertyChanged("SelectedQuantityText");
		}

		#endregion
	}
}
