/*
 * Draws one world card in the world selection list from an OthersWorldSelectionContentModel,
 * covering the world icon, the new and versus badges, the playing status, the name, the elapsed
 * time, the world age and the description. OnStart runs from StartInternal after the base call. It
 * pushes every model value into its setter when the data context is set or changes, and afterwards
 * updates only the property named by each change event. The select button stores the bound model's
 * World in Result and emits this card through _Click, so a reader of IViewResult<World> learns
 * which world was chosen.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.Timer;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersWorldSelectionContentModel))]
	public class OthersWorldSelectionContent : CommonView, IDataContextType, IViewResult<World>
	{
		#region SerializeFields

		[SerializeField]
		private Image _worldIconImage;

		[SerializeField]
		private List<Sprite> _worldIconSprites;

		[SerializeField]
		private Image _newIconImage;

		[SerializeField]
		private Image _versusIconImage;

		[SerializeField]
		private GameObject _statusGroup;

		[SerializeField]
		private Text _statusText;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _elapsedTimeText;

		[SerializeField]
		private Text _worldAgeText;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private CommonButton _selectButton;

		#endregion

		#region Binding

		Type IDataContextType.DataContextType => typeof(OthersWorldSelectionContentModel);

		public OthersWorldSelectionContentModel ViewModel => (OthersWorldSelectionContentModel)DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);

				SetStatus(ViewModel?.Status ?? OthersWorldSelectionContentModel.PlayingStatus.None);
				SetIsVisitingColosseum(ViewModel?.IsVisitingColosseum ?? false);
				SetElapsedTime(ViewModel?.ElapsedTime);
				SetCurrentWorldAgeMaster(ViewModel?.CurrentWorldAgeMaster);
				SetDescription(ViewModel?.Description);
				SetWorldType(ViewModel?.WorldType ?? Belsavio.DataModels.WorldType.Normal);
				SetWorldName(ViewModel?.WorldName);
				SetIsNew(ViewModel?.IsNew ?? false);
			});

			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					// Each case re-reads one property. Property names not listed leave the card
					// unchanged.
					case nameof(ViewModel.Status):
					{ SetStatus(ViewModel?.Status ?? OthersWorldSelectionContentModel.PlayingStatus.None); break; }

					case nameof(ViewModel.IsVisitingColosseum):
					{ SetIsVisitingColosseum(ViewModel?.IsVisitingColosseum ?? false); break; }

					case nameof(ViewModel.ElapsedTime):
					{ SetElapsedTime(ViewModel?.ElapsedTime); break; }

					case nameof(ViewModel.CurrentWorldAgeMaster):
					{ SetCurrentWorldAgeMaster(ViewModel?.CurrentWorldAgeMaster); break; }

					case nameof(ViewModel.Description):
					{ SetDescription(ViewModel?.Description); break; }

					case nameof(ViewModel.World):
					{
						// この実装ではレイアウト変更しないので何もしない
						break;
					}

					case nameof(ViewModel.WorldType):
					{ SetWorldType(ViewModel?.WorldType ?? Belsavio.DataModels.WorldType.Normal); break; }

					case nameof(ViewModel.WorldName):
					{ SetWorldName(ViewModel?.WorldName); break; }

					case nameof(ViewModel.IsNew):
					{ SetIsNew(ViewModel?.IsNew ?? false); break; }
				} // switch
			}
			);
			// Applies a data context that is already present when OnStart runs.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);

				SetStatus(ViewModel?.Status ?? OthersWorldSelectionContentModel.PlayingStatus.None);
				SetIsVisitingColosseum(ViewModel?.IsVisitingColosseum ?? false);
				SetElapsedTime(ViewModel?.ElapsedTime);
				SetCurrentWorldAgeMaster(ViewModel?.CurrentWorldAgeMaster);
				SetDescription(ViewModel?.Description);
				SetWorldType(ViewModel?.WorldType ?? Belsavio.DataModels.WorldType.Normal);
				SetWorldName(ViewModel?.WorldName);
				SetIsNew(ViewModel?.IsNew ?? false);
			}
		}
		/// <summary>
		/// Written only by the select button handler. It keeps its default until the first click
		/// and then holds the World of the model that was bound at that time.
		/// </summary>
		public World Result { get; private set; }

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(OthersWorldSelectionContentModel value)
		{
			UpdateButtonLabel();
			// Registered in DataContextDisposables, and it captures value, so the click reports
			// the World of the model bound when this subscription was made.
			DataContextDisposables.Add(_selectButton.Click.Subscribe(() =>
			{
				Result = value.World;
				_Click.OnNext(this);
			}));
		}

		private void SetWorldType(Belsavio.DataModels.WorldType value)
		{
			// The sprite is found by the enum's name: WorldType.Colosseum gives
			// "WorldIcon_Colosseum". So _worldIconSprites needs a sprite named this way for each
			// world type shown.
			var spriteName = string.Format("WorldIcon_{0}", value.ToString());
			_worldIconImage.SetSprite(_worldIconSprites, spriteName);
		}

		private void SetIsNew(bool value)
		{
			_newIconImage.gameObject.SetActive(value);
		}

		private void SetIsVisitingColosseum(bool value)
		{
			// The badge is toggled only when its active state would actually change.
			if (value != _versusIconImage.gameObject.activeSelf)
			{
				_versusIconImage.gameObject.SetActive(value);
			}
		}

		private void SetWorldName(string value)
		{
			_nameText.text = value;
		}

		private void SetElapsedTime(TimeSpan? value)
		{
			// A null elapsed time clears the text. Colosseum models always set it to null.
			_elapsedTimeText.text = value != null ? value.Value.FormatDayAfter() : string.Empty;
		}

		private void SetCurrentWorldAgeMaster(WorldAgeMaster value)
		{
			// A missing age master hides the age text entirely. The model gives null for every
			// world that is not Normal.
			if (value == null)
			{
				_worldAgeText.gameObject.SetActive(false);
			}
			else
			{
				_worldAgeText.text = value.Name;
				_worldAgeText.gameObject.SetActive(true);
			}
		}

		private void SetDescription(string value)
		{
			// Null and empty descriptions both hide the text object instead of showing an empty
			// line.
			if (string.IsNullOrEmpty(value))
			{
				_descriptionText.gameObject.SetActive(false);
			}
			else
			{
				_descriptionText.text = value;
				_descriptionText.gameObject.SetActive(true);
			}
		}

		private OthersWorldSelectionContentModel.PlayingStatus _playingStatus ;
		private void SetStatus(OthersWorldSelectionContentModel.PlayingStatus value)
		{
			// _playingStatus starts as None, the enum's zero value, so a first status of None
			// returns here and leaves _statusGroup as set in the scene. Any real change updates
			// the group, caches the value and refreshes the button label.
			if (value == _playingStatus) return;
			{
				switch (value)
				{
					case OthersWorldSelectionContentModel.PlayingStatus.None:
						_statusGroup.SetActive(false);
						break;

					case OthersWorldSelectionContentModel.PlayingStatus.Home:
						_statusGroup.SetActive(true);
						_statusText.text = ScriptLocalization.TermDefinition_OthersWorldSelectionContent.Home;
						break;

					case OthersWorldSelectionContentModel.PlayingStatus.Visit:
						_statusGroup.SetActive(true);
						_statusText.text = ScriptLocalization.TermDefinition_OthersWorldSelectionContent.Visiting;
						break;
				}
				_playingStatus = value;
				UpdateButtonLabel();
			}
		}

		private void UpdateButtonLabel()
		{
			var model = ViewModel;
			if (model != null)
			{
				var isHomeAndWatching = model.World.IsHome && model.World.IsWatching;
				// Colosseum while watching gives Teleport. Otherwise, home while watching gives
				// Return. Every other case, a null model included, gives ToWorld.
				_selectButton.Label =
					model.WorldType == WorldType.Colosseum && model.World.IsWatching ? ScriptLocalization.TermDefinition_OthersWorldSelectionContent.Teleport :
					isHomeAndWatching ? ScriptLocalization.TermDefinition_OthersWorldSelectionContent.Return : ScriptLocalization.TermDefinition_OthersWorldSelectionContent.ToWorld;
			}
			else
			{
				_selectButton.Label =
						ScriptLocalization.TermDefinition_OthersWorldSelectionContent.ToWorld;
			}
		}
		#endregion
	}
}
