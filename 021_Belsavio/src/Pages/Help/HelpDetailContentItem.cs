/*
 * Shows one help entry as a tappable label. Binding the item model sets the label to its title and
 * wires clicks to open the help dialog for that entry's Id, without awaiting the dialog.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using Belsavio.Controls;
using Belsavio.Dialog;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using TaskInteraction;

namespace Belsavio.Pages.Help
{
	[DataContextType(typeof(HelpDetailContentItemModel))]
	public class HelpDetailContentItem : CommonTangibleView, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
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
			get { return typeof(HelpDetailContentItemModel); }
		}

		public HelpDetailContentItemModel ViewModel
		{
			get { return (HelpDetailContentItemModel)DataContext; }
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
		/// The click subscription goes into DataContextDisposables instead of being kept here. The
		/// lambda captures value, so a click opens the Id of the model that was bound when this
		/// ran.
		/// </summary>
		private void SetBindingThis(HelpDetailContentItemModel value)
		{
			_labelText.text = value.Title;
			DataContextDisposables.Add(_Click.Subscribe(_ => this.GetHelpDialogManager().ShowAsync(value.Id).FireAndForget()));
		}

		#endregion Methods
	}
}
