/*
 * Shows the player's gold with a localized label and a button. The amount is set when a
 * HeaderViewModel is assigned and again whenever its ChargeCoin property changes. Button clicks
 * are re-raised as this view's own Click, which Header exposes as PayButtonClicked.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Header
{
	[DataContextType(typeof(HeaderViewModel))]
	public class HeaderChargeCoin : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _chargeCoinLabelText;

		[SerializeField]
		private Text _chargeCoinValueText;

		[SerializeField]
		private CommonButton _chargeCoinButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(HeaderViewModel); }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
		}

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_chargeCoinButton.Sound = SoundEffectNames.Ok;
			// Relays button clicks as this view's Click, with itself as sender, after setting the
			// OK sound.
			_chargeCoinButton.Click.Subscribe(_ => _Click.OnNext(this));
		}

		private void OnDataInitializing(HeaderViewModel data)
		{
			_chargeCoinLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Gold;
		}

		[BindingProperty("ChargeCoin")]
		public long ChargeCoin
		{
			set
			{
				// Write-only: the binding pushes new amounts in, and each one is formatted by
				// ToSeparateString before it is shown.
				_chargeCoinValueText.text = value.ToSeparateString();
			}
		}

		public HeaderViewModel ViewModel
		{
			get { return (HeaderViewModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// The cast to UnityEngine.Object uses Unity's overloaded equality, so a destroyed
			// component compares equal to null and the call is skipped.
			if (source == null || (UnityEngine.Object)this == null) return;

			var x = source as HeaderViewModel;
			// Any source other than a HeaderViewModel throws instead of being ignored.
			if (x == null) throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Common.Header.HeaderViewModel");

			base.SetData(source);
			SetData(x);
		}

		private void SetData(HeaderViewModel data)
		{
			OnDataInitializing(data);
			this.ChargeCoin = data.ChargeCoin;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var data = DataContext as HeaderViewModel;
			if (data == null) return;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var data = DataContext as HeaderViewModel;
			if (data == null) return;

			// Only ChargeCoin is refreshed here; other property changes leave the text as it is.
			if (e.PropertyName == "ChargeCoin")
			{
				this.ChargeCoin = data.ChargeCoin;
			}
		}
	}
}
