/*
 * Shows an alliance mission as a clickable history entry with only its title and description,
 * taken from AllianceMissionHistoryContentModel. StartInternal fills the texts from the current
 * data context and subscribes so that later context changes refill them. A null context skips the
 * update. A click opens the same mission dialog as the live mission card, built from the bound
 * mission and its sync time.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using GeneratedCommon.Tasks;
using WelneLio.Common;
using System;
using UnityEngine.UI;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceMissionHistoryContentModel))]
	public class AllianceMissionHistoryContent : CommonTangible, IComposite, IDataContextType, IDialogUser
	{
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }
				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetDescription(ViewModel?.Description);
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetDescription(ViewModel?.Description);
			}
		}
		/// <summary>
		/// A null DataContext gives null, and a context of another type throws on the cast.
		/// </summary>
		public new AllianceMissionHistoryContentModel ViewModel => (AllianceMissionHistoryContentModel)((AsyncFrameworkElement)this).DataContext;

		public AllianceMissionHistoryContent() : base() { }
		System.Type IDataContextType.DataContextType => typeof(AllianceMissionHistoryContentModel);
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		#region Serialize Fields
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _descriptionText;
		#endregion

		#region Private Methods
		/// <summary>
		/// Adds a click subscription to DataContextDisposables. It captures value, so the dialog
		/// uses this model's mission and sync time.
		/// </summary>
		private void SetBindingThis(AllianceMissionHistoryContentModel value)
		{
			DataContextDisposables.Add(this.Click.Subscribe(_ => this.GetDialogGroup().ShowDialogAsync(new AllianceMissionDialogModel(value.AllianceMission, value.SyncTime)).FireAndForget()));
		}

		private void SetTitle(string value)
		{
			_titleText.text = value;
		}
		private void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

		#endregion
	}
}
