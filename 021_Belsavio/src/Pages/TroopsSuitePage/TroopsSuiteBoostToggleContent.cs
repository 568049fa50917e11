/*
 * A toggle control for one boost option that labels itself with the option's boost rate and, once
 * bound, raises its click stream whenever it is switched on. Binding happens at start if a view
 * model is already set, and again on each later data-context change. A change to the model's
 * BoostRate refreshes the label.
 */
namespace Belsavio.Pages.TroopsSuitePage
{
	using Belsavio.DataModels;
	using WelneLio;
	using WelneLio.UI;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using System;

	[DataContextType(typeof(TroopsSuiteBoostToggleContentModel))]
	public class TroopsSuiteBoostToggleContent : CommonToggle, IDataContextType
	{
		Type IDataContextType.DataContextType
			=> typeof(TroopsSuiteBoostToggleContentModel);

		public TroopsSuiteBoostToggleContentModel ViewModel
			=> (TroopsSuiteBoostToggleContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				SetBindingThis(ViewModel);
				SetBoostRate(ViewModel == null ? 0 : ViewModel.BoostRate);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.Master):
						break;
					case nameof(ViewModel.BoostRate):
						SetBoostRate(ViewModel == null ? 0 : ViewModel.BoostRate);
						break;
					case nameof(ViewModel.BoostRatio):
						break;
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetBoostRate(ViewModel == null ? 0 : ViewModel.BoostRate);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(TroopsSuiteBoostToggleContentModel value)
		{
			// The subscription is added to DataContextDisposables, which ties it to the current
			// data context.
			DataContextDisposables.Add(IsOnChanged.Subscribe(isOn =>
			{
				if (isOn)
					_Click.OnNext(this);
			}));
		}

		private void SetBoostRate(int value)
		{
			// The rate is divided by 100 with integer division, so 1500 shows as "15%" and 50 as
			// "0%".
			Label = value != 0 ? $"{value / 100}%" : "0%";
		}
	}
}
