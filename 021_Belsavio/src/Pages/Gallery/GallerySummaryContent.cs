/*
 * Displays one gallery summary section by binding a grade label, a number label and an array of
 * row models from GallerySummaryContentModel onto two texts and a list view. On start it
 * subscribes to data-context changes for a full refresh and to property changes for single-field
 * refreshes. It then applies the current model once if one is already set.
 */
using System;
using GeneratedCommon;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Gallery
{
	[DataContextType(typeof(GallerySummaryContentModel))]
	public class GallerySummaryContent : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _gradeLabelText;
		[SerializeField]
		private Text _numberLabelText;
		[SerializeField]
		private ListView _contentListView;

		Type IDataContextType.DataContextType
		{
			get { return typeof(GallerySummaryContentModel); }
		}

		public new GallerySummaryContentModel ViewModel
		{
			get { return (GallerySummaryContentModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A null model leaves the labels and list as they were rather than clearing them.
				if (ViewModel == null) { return; }

				SetContentModels(ViewModel?.ContentModels);
				SetGradeLabel(ViewModel?.GradeLabel);
				SetNumberLabel(ViewModel?.NumberLabel);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Property names other than these three are ignored. With no model, the matching
				// field is set to null.
				switch (value.EventArgs.PropertyName)
				{
					case nameof(GallerySummaryContentModel.ContentModels):
					SetContentModels(ViewModel?.ContentModels);
					break;
					case nameof(GallerySummaryContentModel.GradeLabel):
					SetGradeLabel(ViewModel?.GradeLabel);
					break;
					case nameof(GallerySummaryContentModel.NumberLabel):
					SetNumberLabel(ViewModel?.NumberLabel);
					break;
				}
			});

			// Shows a model that was assigned before start without waiting for a later change.
			if (ViewModel != null)
			{
				SetContentModels(ViewModel?.ContentModels);
				SetGradeLabel(ViewModel?.GradeLabel);
				SetNumberLabel(ViewModel?.NumberLabel);
			}
		}

		protected override void StartInternal()
		{
			// base.StartInternal runs before the bindings are set up.
			base.StartInternal();

			OnStart();
		}

		private void SetGradeLabel(string value)
		{
			_gradeLabelText.text = value;
		}

		private void SetNumberLabel(string value)
		{
			_numberLabelText.text = value;
		}

		private void SetContentModels(GallerySummaryListContentModel[] value)
		{
			_contentListView.DataContext = value;
		}
	}
}
