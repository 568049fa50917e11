/*
 * Confirmation panel shown before a treasure box is opened. It shows the box's name, thumbnail and
 * openable quantity, and offers Cancel and Open buttons. Binding a
 * TreasureBoxInventoryConfirmationContentModel runs SetData, which fills the texts and thumbnail,
 * fades the panel in, and wires a thumbnail tap to a dialog of possible rewards. A button click
 * pushes a boxed bool on TreasureOpened (true for Open, false for Cancel) and makes the panel
 * non-interactive. The owning dialog then calls FadeOut to hide it.
 */
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.EventSystems;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Common.Thumbnail;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.TreasureBox
{
	[DataContextType(typeof(TreasureBoxInventoryConfirmationContentModel))]
	public partial class TreasureBoxInventoryConfirmationContent : WelneLio.UI.Controls.CommonView, IComposite, IDataContextType, Belsavio.Dialog.IDialogUser
	{
		[SerializeField]
		private CanvasGroup _canvasGroup;
		
		[SerializeField]
		private Text _titleText;
		
		[SerializeField]
		private ContentControl _thumbnailContent;
		
		[SerializeField]
		private Text _descriptionText;
		
		/// <summary>
		/// Order matters here. Index 0 is used as the Cancel button and index 1 as the Open button,
		/// so the list must hold at least two buttons.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _footerButtons;

		/// <summary>
		/// Emits once per accepted button press. Subscribers read Value to learn whether Open
		/// (true) or Cancel (false) was chosen.
		/// </summary>
		private Subject<Box<bool>> _treasureOpened = new Subject<Box<bool>>();

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(TreasureBoxInventoryConfirmationContentModel);
			}
		}
		
		private CommonButton CancelButton{ get { return this._footerButtons[0]; } }
		private CommonButton OpenButton{ get { return this._footerButtons[1]; } }

		public IObservable<Box<bool>> TreasureOpened
		{
			get { return this._treasureOpened; }
		}

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			// Only Cancel gets its sound and label here. The Open label depends on the box, so the
			// TreasureBox setter sets it.
			this.CancelButton.Sound = SoundEffectNames.Cancel;
			this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
			this.CancelButton.Click.Subscribe(_ => this.OnButtonClicked(false));
			this.OpenButton.Click.Subscribe(_ => this.OnButtonClicked(true));
		}
		
		/// <summary>
		/// This property is write-only. SetData calls it at bind time, and SourcePropertyChanged
		/// calls it again when the model reports a TreasureBox change, so the texts follow the
		/// box's current state.
		/// </summary>
		[BindingProperty("TreasureBox")]
		public DataModels.TreasureBox TreasureBox
		{
			set
			{
				this._titleText.text = value.Name;
				this._thumbnailContent.DataContext = new TreasureBoxThumbnailContentModel(value, QuantityDisplayMode.Quantity)
				{
					ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled,
				};

				// One quantity feeds both the question text and the Open label. For example, with
				// q = 3 both read as three opens, so they cannot disagree.
				var q = value.GetOpenableQuantity();
				this._descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_TreasureBoxInventoryConfirmationContent.WouldYouLikeToOpenTimesFormat, value.Name, q);
				this.OpenButton.Label = string.Format(I2.Loc.ScriptLocalization.TermDefinition_Common.OpenTimesFormat, q);
			}
		}

		private void OnDataInitialized(TreasureBoxInventoryConfirmationContentModel data)
		{
			// Turns input back on after OnButtonClicked turned it off, so a newly bound model can
			// take a fresh answer.
			this._canvasGroup.interactable = true;
			this._canvasGroup.FadeAsync(1, 0.2f).FireAndForget();
			
			// The tap handler captures this model. It is kept in DataContextDisposables, which
			// ties it to the current data context.
			this.DataContextDisposables.Add(this._thumbnailContent.Click.Subscribe(() => this.OnThumbnailClicked(data)));
		}
		
		/// <summary>
		/// A tap on the chest shows what it may hold.
		/// </summary>
		void OnThumbnailClicked(TreasureBoxInventoryConfirmationContentModel data)
		{
			var master = data.TreasureBox.TreasureBoxMaster;
			Belsavio.Dialog.DialogExtensions.GetDialogGroup(this).ShowDialogAsync(new Belsavio.Views.LotteryRewardDialogModel(master.Info.Name, master.LotteryRewardDisplayMaster)).FireAndForget();
		}

		void OnButtonClicked(bool opened)
		{
			// Emits first and then blocks input, so only the first click of a showing is reported.
			this._treasureOpened.OnNext(opened.Box());
			_canvasGroup.interactable = false;
		}

		public void FadeOut()
		{
			this._canvasGroup
				.FadeAsync(0, 0.1f)
				.OnSuccess(() => this._canvasGroup.gameObject.SetActive(false), this)
				.FireAndForget();
		}
		
		public TreasureBoxInventoryConfirmationContentModel ViewModel
		{
			get { return (TreasureBoxInventoryConfirmationContentModel)this.DataContext; }
		}

		protected override void SetData(object source)
		{
			// this == null tests for a destroyed Unity object. A null source leaves the view as it
			// is.
			if (source == null || this == null)
			{
				return;
			}

			var data = source as TreasureBoxInventoryConfirmationContentModel;
			if (data == null)
			{
				// A model of the wrong type throws instead of being bound.
				throw new InvalidCastException(string.Concat(source.GetType(), " can't cast Belsavio.Pages.TreasureBox.TreasureBoxInventoryConfirmationContentModel"));
			}

			// The base handling runs first, then the typed overload fills the view and fades it
			// in.
			base.SetData(source);
			this.SetData(data);
		}

		private void SetData(TreasureBoxInventoryConfirmationContentModel data)
		{
			this.TreasureBox = data.TreasureBox;
			this.OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryConfirmationContentModel;
			if (d == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryConfirmationContentModel;
			if (d == null)
			{
				return;
			}

			// Only a TreasureBox change refreshes the texts and thumbnail. Other property names
			// are ignored.
			switch (e.PropertyName)
			{
				case "TreasureBox":
					this.TreasureBox = d.TreasureBox;
					break;
				default:
					break;
			}
		}
	}
}
