/*
 * Shows a read-only list of alliance gifts in a dialog. AllianceGiftHistoryDialogModel wraps each
 * gift with its position. The dialog reads that wrapped list once in SetData, and again whenever
 * the model raises a change for AllianceGifts, and hands it to a ListView. An empty list shows a
 * localized no-history message instead, and the close button just closes the dialog.
 */
using GeneratedCommon.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// Pairs one gift with its zero-based position in the history given to the dialog model.
	/// </summary>
	public class AllianceGiftHistoryContentModel : BindableBase
	{
		public AllianceGiftHistoryContentModel(DataModels.AllianceGift gift, int index)
		{
			AllianceGift = gift;
			Index = index;
		}

		public int Index { get; private set; }

		public DataModels.AllianceGift AllianceGift { get; private set; }
	}

	[DataContextType(typeof(AllianceGiftHistoryDialogModel))]
	public class AllianceGiftHistoryDialog : DialogBase, IDataContextType
	{
		#region Serialized Field

		[SerializeField] private Text _titleText = default;
		[SerializeField] private Text _headerNameText = default;
		[SerializeField] private Text _headerDateText = default;
		[SerializeField] private ListView _contentListView = default;
		[SerializeField] private Text _messageText = default;
		[SerializeField] private CommonButton _closeButton = default;

		#endregion

		#region IDataContextType implementations

		Type IDataContextType.DataContextType
		{
			get { return typeof(AllianceGiftHistoryDialogModel); }
		}

		#endregion

		protected override void StartInternal()
		{
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition.GiftHistory;
			_headerNameText.text = I2.Loc.ScriptLocalization.TermDefinition.ReceivedReward;
			_headerDateText.text = I2.Loc.ScriptLocalization.TermDefinition.ReceivedDateTime;

			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				Close();
			}));
		}

		#region ViewModel Change Compute

		#region Property Change

        [BindingProperty("AllianceGifts")]
        public IEnumerable<AllianceGiftHistoryContentModel> AllianceGifts
        {
            set
            {
                // The list is materialized once so the emptiness test and the ListView use the
                // same items. With zero gifts the message reads NoGiftHistory; otherwise it is
                // cleared to an empty string.
                var allianceGifts = value.ToArray();
                _messageText.text = allianceGifts.Any() ? String.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoGiftHistory;
                _contentListView.ItemsSource = allianceGifts;
            }
        }
		#endregion
		#endregion

		#region ViewModel Setter

		public AllianceGiftHistoryDialogModel ViewModel
		{
			get
			{
				return (AllianceGiftHistoryDialogModel)DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// The this == null test uses Unity's overloaded equality, which is true for a
			// destroyed component, so a model that arrives after destruction is dropped.
			if (source == null || this == null)
			{
				return;
			}
			var castSource = source as AllianceGiftHistoryDialogModel;
			if (castSource == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Alliance.AllianceGiftHistoryDialogModel");
			}
			// base.SetData runs before the typed overload, which then pushes the gift list through
			// the AllianceGifts setter.
			base.SetData(source);
			SetData(castSource);
		}

		private void SetData(AllianceGiftHistoryDialogModel data)
		{
			AllianceGifts = data.AllianceGifts;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var dataContextCast = DataContext as AllianceGiftHistoryDialogModel;
			if (dataContextCast == null) return;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var dataContextCast = DataContext as AllianceGiftHistoryDialogModel;
			if (dataContextCast == null) return;

			// Only the AllianceGifts name is handled here; other property changes leave the list
			// as it is.
			if (e.PropertyName == "AllianceGifts")
			{
				AllianceGifts = dataContextCast.AllianceGifts;
			}
		}
		#endregion
	}

	public class AllianceGiftHistoryDialogModel : BindableBase
	{
		public AllianceGiftHistoryDialogModel(IEnumerable<DataModels.AllianceGift> giftHistory)
		{
			// A null history gives an empty sequence. Otherwise each gift gets its index: three
			// gifts become items with Index 0, 1 and 2. The items are copied into an array so
			// later enumeration does not rerun the projection.
			AllianceGifts = giftHistory?.Select((x, i) => new AllianceGiftHistoryContentModel(x, i)).ToArray()
				?? Enumerable.Empty<AllianceGiftHistoryContentModel>();
		}

		public IEnumerable<AllianceGiftHistoryContentModel> AllianceGifts { get; private set; }
	}
}
