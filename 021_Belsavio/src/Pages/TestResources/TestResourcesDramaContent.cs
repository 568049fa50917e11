/*
 * Shows a one-line label for the DramaMaster of a TestResourcesDramaContentModel. Like the audio
 * content view, the label is set on start and on each DataContextChanged that brings a non-null
 * context.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.TestResources;
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	[WelneLio.DataContextType (typeof (TestResourcesDramaContentModel))]
	public class TestResourcesDramaContent : CommonTangibleView, WelneLio.IDataContextType
	{
		Type WelneLio.IDataContextType.DataContextType
		{
			get { return typeof (TestResourcesDramaContentModel); }
		}

		// constructors

		public TestResourcesDramaContent()
		{
		}

		// properties

		[SerializeField]
		private Text _text;

		public TestResourcesDramaContentModel ViewModel
		{
			get { return (TestResourcesDramaContentModel)DataContext; }
		}

		// instance methods

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) {
					return;
				}
				SetMaster (ViewModel == null ? null : ViewModel.Master);
			});
			if (ViewModel != null) {
				SetMaster (ViewModel == null ? null : ViewModel.Master);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetMaster(DramaMaster value)
		{
			var text = string.Empty;
			// Adds an "Id: " prefix only for positive ids, then the master title, or the first
			// drama's title if the master title is null. A master with Id int.MinValue and title
			// "00042" gives "00042".
			text += (value.Id > 0 ? value.Id.ToString () + ": " : string.Empty)
			+ (value.Title ?? value.Dramas.Select (x => x.Title).FirstOrDefault ());
			var c = value.Dramas.Length;
			// Counts above two are appended, so four actor dramas give "00042 [4]", while one or
			// two dramas add nothing.
			if (c > 2) {
				text += " [" + c + "]";
			}
			_text.text = text;
		}
	}
}
