/*
 * Displays one help section: a header label and a list view whose data context is the section's
 * item models. On start it pulls Title and ContentModels from the bound HelpDetailContentModel. It
 * then keeps them in step when the data context is replaced, or when the source reports a property
 * change by name.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Help
{
	[DataContextType(typeof(HelpDetailContentModel))]
	public class HelpDetailContent : WelneLio.UI.Controls.CommonView, IDataContextType
	{
		#region Fields

		[SerializeField]
		private Text _headerText;

		[SerializeField]
		private ListView _contentListView;

		#endregion Fields

		#region Constructors

		#endregion Constructors

		#region Properties

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDetailContentModel); }
		}

		public HelpDetailContentModel ViewModel
		{
			get { return (HelpDetailContentModel)DataContext; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The subscriptions are made first and then the current model is applied directly, so a
		/// data context assigned before start still reaches the header and list.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;
					SetTitle(ViewModel?.Title);
					SetContentModels(ViewModel?.ContentModels);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// The case strings must match the model's property names exactly; any other
					// name is ignored.
					switch (value.EventArgs.PropertyName)
					{
						case "Title":
							SetTitle(ViewModel?.Title);
							break;
						case "ContentModels":
							SetContentModels(ViewModel?.ContentModels);
							break;
					}
				});

			if (ViewModel != null)
			{
				SetTitle(ViewModel?.Title);
				SetContentModels(ViewModel?.ContentModels);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetTitle(string value)
		{
			_headerText.text = value;
		}


		private void SetContentModels(HelpDetailContentItemModel[] value)
		{
			_contentListView.DataContext = value;
		}

		#endregion Methods
	}
}
