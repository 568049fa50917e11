/*
 * Runs the dialog that lists the buildings that can be built in the city or its outskirts, and
 * opens a building's upgrade dialog from that list. The dialog model comes in through SetData,
 * which fills the list view with the content models and sets the area title. Later source property
 * changes push either value again by name. Tapping an entry starts that entry's upgrade dialog
 * with this dialog's cancellation token. Depending on the result, this dialog either closes and
 * hands the result to its caller or stays open for another choice. The close button calls Close()
 * with no argument.
 */
using System;
using System.Linq;
using UnityEngine;
using System.ComponentModel;
using System.Collections.Generic;
using WelneLio;
using WelneLio.Audio;
using Belsavio;
using WelneLio.Inventories;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using Belsavio.Dialog;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine.EventSystems;
using System.Collections;
using System.Diagnostics;
using UniRx;
using System.Threading;
using TaskInteraction;
using WelneLio.UI;
using WelneLio.Support.Unity;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;
using Debug = UnityEngine.Debug;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingCreationDialogModel))]
	public class CityBuildingCreationDialog : ResultDialogBase<CityBuildingDialogResult>,
		IComposite, IDataContextType
	{
		#region UI

		[SerializeField]
		Text _titleText;

		[SerializeField]
		ListView _contentListView;

		[SerializeField]
		CommonButton _closeButton;

		#endregion

		Type IDataContextType.DataContextType
		{
			get { return typeof(CityBuildingCreationDialogModel); }
		}

		protected override void StartInternal()
		{
			// Label and sound are set before the click is subscribed, and the subscription goes
			// into Disposables with the dialog's others.
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(
				_closeButton.Click
					.Subscribe(() => { Close(); })
			);
		}

		protected override void OnInitialized(CancellationToken ct)
		{
			Disposables.Add(
				// A building's upgrade dialog answers for the tapped building.
				_contentListView.ItemClicked
					.Subscribe<CityBuildingCreationContentModel>(m => m.GetUpgradeDialogModel().StartUpgradeDialogAsync(ct).OnSuccess(r =>
					{
						// A null result leaves this dialog open.
						if (r == null)
						{
							return;
						}
						switch (r.Type)
						{
							// Build, instant build and focus end the flow, so this dialog closes
							// and passes the upgrade dialog's result through; None, Delete and
							// Move fall to default and keep the list open.
							case CityBuildingDialogResult.UpgradeMenuType.Execute:
							case CityBuildingDialogResult.UpgradeMenuType.ExecuteInstantly:
							case CityBuildingDialogResult.UpgradeMenuType.Focus:
								Close(r);
								break;
							default:
								break;
						}
					}).FireAndForget())
			);
		}

		#region bind

		[BindingProperty("CreatableBuildingViewModels")]
		public IEnumerable<CityBuildingCreationContentModel> CreatableBuildingViewModels
		{
			set
			{
				// The sequence is copied to an array before it reaches the list view, so the list
				// holds a fixed snapshot; the value must not be null, as ToArray throws on a null
				// source.
				_contentListView.DataContext = value.ToArray();
			}
		}

		[BindingProperty("IsInside")]
		public bool IsInside
		{
			set
			{
				// True picks the city label and false the outskirts label, which then fills the
				// localized build title format.
				var areaName = value ?
						I2.Loc.ScriptLocalization.TermDefinition_CityBuildingCreationDialog.City
						: I2.Loc.ScriptLocalization.TermDefinition_CityBuildingCreationDialog.Outskirts;

				_titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_CityBuildingCreationDialog.BuildFormat,
					areaName);
			}
		}

		#endregion

		public CityBuildingCreationDialogModel ViewModel
		{
			get { return (CityBuildingCreationDialogModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// The this == null test uses Unity's overloaded comparison, which is true once the
			// component has been destroyed, so data arriving after destruction is dropped.
			if (source == null || this == null)
			{
				return;
			}

			var sourceCasted = source as CityBuildingCreationDialogModel;

			if (sourceCasted == null)
			{
				// A model of any other type raises an exception instead of leaving the dialog
				// partly bound.
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.City.CityBuildingCreationDialogModel");
			}

			base.SetData(source);
			SetData(sourceCasted);
		}

		void SetData(CityBuildingCreationDialogModel data)
		{
			this.CreatableBuildingViewModels = data.CreatableBuildingViewModels;
			this.IsInside = data.IsInside;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var model = DataContext as CityBuildingCreationDialogModel;

			if (model == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var model = DataContext as CityBuildingCreationDialogModel;

			if (model == null)
			{
				return;
			}

			// Each property name re-reads only its own value from the model; any other name
			// changes nothing in this dialog.
			if (e.PropertyName == "CreatableBuildingViewModels")
			{
				this.CreatableBuildingViewModels = model.CreatableBuildingViewModels;
			}

			if (e.PropertyName == "IsInside")
			{
				this.IsInside = model.IsInside;
			}
		}
	}
}
