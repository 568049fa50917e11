/*
 * Shows one building row in a report: a building icon from the master id, its name, its grade in
 * the level format, and a background whose transparency alternates by row index. The model copies
 * these values from a `BuildingOutline`. `Index` is the only settable property, so whoever builds
 * the list must set it. The view applies the model at start and on each later data context change.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportDetailBuildingContentModel))]
	public class ReportDetailBuildingContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Image _iconImage;
		[SerializeField]
		private Text _labelText;
		[SerializeField]
		private Text _valueText;
		[SerializeField]
		private Image _backgroundImage;

		Type IDataContextType.DataContextType { get { return typeof(ReportDetailBuildingContentModel); } }

		public ReportDetailBuildingContentModel ViewModel
		{
			get { return (ReportDetailBuildingContentModel)DataContext; }
		}

		/// <summary>
		/// Applies the current model at once and again on every non-null data context change; a
		/// null model leaves the last values shown.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetMasterId(ViewModel == null ? 0 : ViewModel.MasterId);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetGrade(ViewModel == null ? 0 : ViewModel.Grade);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			});

			if (ViewModel != null)
			{
				SetMasterId(ViewModel == null ? 0 : ViewModel.MasterId);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetGrade(ViewModel == null ? 0 : ViewModel.Grade);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetMasterId(int value)
		{
			_iconImage.SetBuildingIconAsync(this.GetAssetManager(), value);
		}

		private void SetName(string value)
		{
			_labelText.text = value;
		}

		private void SetGrade(int value)
		{
			// The grade fills the localized level format, so grade 5 shows as that format with 5
			// in it.
			_valueText.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
		}

		private void SetIndex(int value)
		{
			Color c = _backgroundImage.color;
			// Even indexes get half alpha and odd ones are fully transparent, so rows 0, 2, 4 are
			// shaded and rows 1, 3 are not.
			c.a = value % 2 == 0 ? 0.5f : 0f;
			_backgroundImage.color = c;
		}
	}

	public class ReportDetailBuildingContentModel : IIndexedContentModel, IReportDetailContentModel
	{
		public ReportDetailBuildingContentModel(BuildingOutline outline)
		{
			MasterId = outline.MasterId;
			Name = outline.BuildingMaster.Name;
			Grade = outline.Grade;
		}

		public int MasterId { get; private set; }
		public string Name { get; private set; }
		public int Grade { get; private set; }
		/// <summary>
		/// Stays 0 until set from outside, and index 0 is drawn shaded.
		/// </summary>
		public int Index { get; set; }
	}
}
