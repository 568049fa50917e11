/*
 * Shows the list of past equipment crafts, with a title, an empty-list message and a back button.
 * The content models from the bound page model go into the list selector at three points: when the
 * data context is replaced, when ContentModels raises a change, and once at start if a model is
 * already bound. AwaitReturn lets a caller wait for the back button to be clicked.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyCraftEquipmentHistoryPageModel))]
	public class SmithyCraftEquipmentHistoryView : CommonView
	{
		#region Editor

		[SerializeField]
		Text _titleText;
		[SerializeField]
		Text _contentListText;
		[SerializeField]
		Selector _contentListView;
		[SerializeField]
		CommonButton _returnButton;

		#endregion

		#region View Model

		public SmithyCraftEquipmentHistoryPageModel ViewModel
		{
			get { return (SmithyCraftEquipmentHistoryPageModel)DataContext; }
		}

		#endregion

		#region Setup

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context returns early, so the list and message from the previous
					// context stay on screen.
					if (ViewModel == null)
						return;

					SetContentModels(ViewModel?.ContentModels);
				})
				;

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.ContentModels):
							SetContentModels(ViewModel?.ContentModels);
							break;
					}
				})
				;

			if (ViewModel != null)
			{
				SetContentModels(ViewModel?.ContentModels);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			// Labels are set once at start and are not refreshed later.
			_titleText.text = ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryView.CraftHistory;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		#endregion

		#region Property

		private void SetContentModels(SmithyCraftEquipmentHistoryContentModel[] value)
		{
			// The empty-history message is shown only when the list has no entries, including when
			// the array is null. Any entry clears the text.
			_contentListText.text = value.EmptyIfNull().Any() == false ? ScriptLocalization.TermDefinition_SmithyCraftEquipmentHistoryView.CraftHistoryIsEmpty : string.Empty;

			_contentListView.DataContext = value;
		}

		#endregion

		#region Operation

		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is assigned each time a caller starts waiting, before the click is
			// turned into a task.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion
	}
}
