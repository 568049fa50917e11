/*
 * Renders one row of a gallery summary list: a grade text, a separator-formatted number and a
 * background whose transparency alternates by row index. It binds to
 * GallerySummaryListContentModel in three ways. It refreshes all fields on a data-context change
 * and a single field on a property change. At start it refreshes once if a model is present.
 */
using System;
using GeneratedCommon;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Gallery
{
	[DataContextType(typeof(GallerySummaryListContentModel))]
	public class GallerySummaryListContent : CommonView, IDataContextType
	{
		[SerializeField]
		private Image _backgroundImage;
		[SerializeField]
		private Text _gradelText;
		[SerializeField]
		private Text _numberText;

		Type IDataContextType.DataContextType
		{
			get { return typeof(GallerySummaryListContentModel); }
		}

		public new GallerySummaryListContentModel ViewModel
		{
			get { return (GallerySummaryListContentModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }

				SetGrade(ViewModel?.Grade);
				SetNumber(ViewModel?.Number ?? 0);
				SetIndex(ViewModel?.Index ?? 0);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(GallerySummaryListContentModel.Grade):
					SetGrade(ViewModel?.Grade);
					break;
					case nameof(GallerySummaryListContentModel.Number):
					// Without a model, the number and the index each fall back to 0.
					SetNumber(ViewModel?.Number ?? 0);
					break;
					case nameof(GallerySummaryListContentModel.Index):
					SetIndex(ViewModel?.Index ?? 0);
					break;
				}
			});

			if (ViewModel != null)
			{
				SetGrade(ViewModel?.Grade);
				SetNumber(ViewModel?.Number ?? 0);
				SetIndex(ViewModel?.Index ?? 0);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		private void SetGrade(string value)
		{
			_gradelText.text = value;
		}

		private void SetNumber(int value)
		{
			_numberText.text = value.ToSeparateString();
		}

		private void SetIndex(int value)
		{
			// The background image is optional; without one, the index has no effect.
			if (_backgroundImage == null) { return; }

			var color = _backgroundImage.color;
			// Even rows get half alpha and odd rows become fully transparent, which stripes the
			// list: index 0 gives 0.5, 1 gives 0 and 2 gives 0.5. Only alpha changes; the image's
			// RGB stays as it is.
			color.a = value % 2 == 0 ? 0.5f : 0;
			_backgroundImage.color = color;
		}
	}
}
