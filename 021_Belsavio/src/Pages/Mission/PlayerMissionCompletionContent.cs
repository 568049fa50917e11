/*
 * Shows the title of one player mission progress: start runs OnStart, which writes Info.Title into
 * the text now if a view model is set and again on each data context change.
 */
using GeneratedCommon;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Mission
{
	[DataContextType(typeof(PlayerMissionProgress))]
	public class PlayerMissionCompletionContent : CommonView, IAssetConsumer, IDataContextType
	{
		#region Members

		[SerializeField]
		Text _titleText;
		#endregion // Members

		#region IDataContextType

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(PlayerMissionProgress);
			}
		}

		public PlayerMissionProgress ViewModel
		{
			get { return (PlayerMissionProgress)DataContext; }
		}

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
			});

			if (ViewModel != null)
				SetBindingThis(ViewModel);
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(PlayerMissionProgress value)
		{
			// Both callers skip a null view model, so value is non-null here; the title is
			// overwritten on every binding.
			_titleText.text = value.Info.Title;
		}
		#endregion
	}
}
