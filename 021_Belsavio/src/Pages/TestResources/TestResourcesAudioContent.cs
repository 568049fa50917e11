/*
 * Shows the Name of a TestResourcesAudioContentModel in a UI text. On start it writes the current
 * data context into the text if one is already set. It also subscribes to DataContextChanged so
 * later contexts are shown too. A null context leaves the previous text unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.TestResources;

namespace Belsavio.Pages.TestResources
{
	[WelneLio.DataContextType (typeof (TestResourcesAudioContentModel))]
	public class TestResourcesAudioContent : CommonTangibleView, WelneLio.IDataContextType
	{
		Type WelneLio.IDataContextType.DataContextType
		{
			get { return typeof (TestResourcesAudioContentModel); }
		}

		// constructors

		public TestResourcesAudioContent()
		{
		}

		// properties

		[SerializeField]
		private Text _text;

		public TestResourcesAudioContentModel ViewModel
		{
			// This is a hard cast, so a non-null DataContext of any other type throws
			// InvalidCastException.
			get { return (TestResourcesAudioContentModel)DataContext; }
		}

		// instance methods

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) {
					return;
				}
				SetBindingThis (ViewModel);
			});
			if (ViewModel != null) {
				SetBindingThis (ViewModel);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetBindingThis(TestResourcesAudioContentModel value)
		{
			_text.text = value.Name;
		}
	}
}
