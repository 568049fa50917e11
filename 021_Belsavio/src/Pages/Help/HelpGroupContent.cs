/*
 * Shows one help group as a tappable label bound to a HelpGroupContentModel. On start it
 * subscribes to data context changes and then applies the current model at once. Binding only
 * copies the group title into the label.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Help
{
	[DataContextType(typeof(HelpGroupContentModel))]
	public class HelpGroupContent : CommonTangibleView, IDataContextType
	{
		#region Fields

		[SerializeField]
		private Text _labelText;

		#endregion Fields

		#region Constructors

		#endregion Constructors

		#region Properties

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpGroupContentModel); }
		}

		public HelpGroupContentModel ViewModel
		{
			get { return (HelpGroupContentModel)DataContext; }
		}

		#endregion Properties

		#region Methods

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;
					SetBindingThis(ViewModel);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case "GroupMaster":
							break;
						case "Title":
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		/// <summary>
		/// Reads value.Title, which forwards to the group master's Title, so the label shows the
		/// master's text at the time of binding.
		/// </summary>
		private void SetBindingThis(HelpGroupContentModel value)
		{
			_labelText.text = value.Title;
		}

		#endregion Methods
	}
}
