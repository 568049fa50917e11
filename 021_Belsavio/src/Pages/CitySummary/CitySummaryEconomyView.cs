/*
 * Unity view listing itemized economy gains from a CitySummaryEconomyViewModel, with localized
 * title, header and back-button texts. SetData checks and casts a new source, then pushes its
 * ItemizedGainContentModels into the list view. SourcePropertyChanged does the same push again
 * when the source raises that property name. AwaitReturn gives the page a task that finishes on
 * the next back click.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using System.Collections.Generic;


namespace Belsavio.Pages.CitySummary
{
	[DataContextType(typeof(CitySummaryEconomyViewModel))]
	public class CitySummaryEconomyView : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _titleText = default(Text);
		[SerializeField]
		private Text _headerText = default(Text);
		[SerializeField]
		private ListView _contentListView = default(ListView);
		[SerializeField]
		private CommonButton _returnButton = default(CommonButton);

		System.Type IDataContextType.DataContextType { get { return typeof(CitySummaryEconomyViewModel); } }

		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition.EconomyDetail;
			_headerText.text = I2.Loc.ScriptLocalization.TermDefinition.BonusDetails;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// Write-only binding target; each assignment copies the sequence into a new array for the
		/// list view.
		/// </summary>
		[BindingProperty("ItemizedGainContentModels")]
		public IEnumerable<ItemizedGainContentModel> ItemizedGainContentModels
		{
			set
			{
				_contentListView.ItemsSource = value.ToArray();
			}
		}
		
		public Task AwaitReturn (CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public CitySummaryEconomyViewModel ViewModel
		{
			get
			{
				return (CitySummaryEconomyViewModel)DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// Unity's overloaded equality makes this == null true for a destroyed object, so a
			// destroyed view is not bound.
			if (source == null || this == null) return;

			var dataContext = source as CitySummaryEconomyViewModel;
			// A non-null source of the wrong type throws rather than being ignored.
			if (dataContext == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.CitySummary.CitySummaryEconomyViewModel");
			base.SetData(source);
			
			SetData(dataContext);
		}

		private void SetData(CitySummaryEconomyViewModel data)
		{
			// The typed overload does the actual binding once the object overload has checked and
			// cast the source.
			ItemizedGainContentModels = data.ItemizedGainContentModels;
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var dataContext = DataContext as CitySummaryEconomyViewModel;
			if (dataContext == null) return;
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var dataContext = DataContext as CitySummaryEconomyViewModel;
			if (dataContext == null) return;

			// Only this property name refreshes the list; any other name is ignored.
			if (e.PropertyName == "ItemizedGainContentModels")
			{
				ItemizedGainContentModels = dataContext.ItemizedGainContentModels;
			}
		}
	}
}
