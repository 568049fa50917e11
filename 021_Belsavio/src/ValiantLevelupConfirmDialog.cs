/*
 * Shows a hero's level-up result: the previous and new level, power with its gain, a list of
 * gained skill points, and the hero's actor prefab over a page background. The skill button closes
 * it with the key "Valiant" and the close button closes it with no key.
 * ValiantLevelupConfirmDialogResult turns that key into a transition. OnStart binds the model when
 * the context changes, when selected properties change, and once at start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Drama;
using Belsavio.Common;
using Belsavio.Models;
using Belsavio.Platforms;
using Belsavio.Pages;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigatables;
using I2.Loc;
using GeneratedCommon.Tasks;

namespace Belsavio
{
	[DataContextType(typeof(ValiantLevelupConfirmDialogModel))]
	public class ValiantLevelupConfirmDialog : ResultDialogBase<string>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private RawImage _heroBackgroundRawImage;

		[SerializeField]
		private Text _heroNameText;

		[SerializeField]
		private GameObject _heroContainer;

		[SerializeField]
		private Text _levelLabelText;

		[SerializeField]
		private Text _levelPrevValueText;

		[SerializeField]
		private Text _levelCurrentValueText;

		[SerializeField]
		private Text _powerLabelText;

		[SerializeField]
		private Text _powerValueText;

		[SerializeField]
		private Text _skillHeaderText;

		[SerializeField]
		private ListView _skillListView;

		[SerializeField]
		private CommonButton _skillButton;

		[SerializeField]
		private CommonButton _closeButton;

		Type IDataContextType.DataContextType{ get { return typeof(ValiantLevelupConfirmDialogModel); } }

		public new ValiantLevelupConfirmDialogModel ViewModel
		{
			get{ return (ValiantLevelupConfirmDialogModel)DataContext; }
		}

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context keeps whatever was last drawn.
					if (ViewModel == null)
					{
						return;
					}
					SetBindingThis(ViewModel);
					SetValiantImageId(ViewModel == null ? 0 : ViewModel.ValiantImageId);
					SetValiantName(ViewModel == null ? null : ViewModel.ValiantName);
					SetPrevLevel(ViewModel == null ? 0 : ViewModel.PrevLevel);
					SetSkillContents(ViewModel == null ? null : ViewModel.SkillContents);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
					case "ValiantImageId":
						SetValiantImageId(ViewModel == null ? 0 : ViewModel.ValiantImageId);
						break;
					case "ValiantName":
						SetValiantName(ViewModel == null ? null : ViewModel.ValiantName);
						break;
					case "PrevLevel":
						SetPrevLevel(ViewModel == null ? 0 : ViewModel.PrevLevel);
						break;
					// CurrentLevel, IsMaxLevel, CurrentPower and GainedPower are drawn only by
					// SetBindingThis. A change to any of them alone does not redraw the view; they
					// refresh only when the data context is set again.
					case "CurrentLevel":
						break;
					case "IsMaxLevel":
						break;
					case "CurrentPower":
						break;
					case "GainedPower":
						break;
					case "SkillContents":
						SetSkillContents(ViewModel == null ? null : ViewModel.SkillContents);
						break;
					default:
						break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetValiantImageId(ViewModel == null ? 0 : ViewModel.ValiantImageId);
				SetValiantName(ViewModel == null ? null : ViewModel.ValiantName);
				SetPrevLevel(ViewModel == null ? 0 : ViewModel.PrevLevel);
				SetSkillContents(ViewModel == null ? null : ViewModel.SkillContents);
			}
		}

		protected override void StartInternal()
		{
			// OnStart runs before the static labels are set. The two write to different Text
			// fields, so this order overwrites nothing.
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_ValiantLevelupConfirmDialog.LevelUpExclamationPoint;
			_powerLabelText.text = ScriptLocalization.TermDefinition_Common.Power;
			_levelLabelText.text = ScriptLocalization.TermDefinition_Common.Level;
			_skillHeaderText.text = ScriptLocalization.TermDefinition_ValiantLevelupConfirmDialog.GainedSkillPoint;

			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_skillButton.Label = ScriptLocalization.TermDefinition_Common.Skill;
			_skillButton.Sound = SoundEffectNames.Ok;
			_closeButton.Sound = SoundEffectNames.Cancel;

			// スキルボタンイベント
			_skillButton.Click.Subscribe(_ => { Close("Valiant"); });
			// 閉じるボタンイベント
			Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));

			_skillButton.Name = "SkillButton";

			// The background texture loads asynchronously and is not awaited, so the dialog shows
			// before the texture arrives.
			_heroBackgroundRawImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), 10000).FireAndForget();
		}

		/// <summary>
		/// Writes the current power followed by the gain in green rich text inside parentheses.
		/// With GainedPower 350 the parenthesised part reads +350. A zero or negative gain gets no
		/// added plus sign.
		/// </summary>
		private void SetBindingThis(ValiantLevelupConfirmDialogModel value)
		{
			var prefix = value.GainedPower > 0 ? "+" : string.Empty;
			var gainedPowerValue = ColorExtension.ToRichText(prefix + value.GainedPower.ToSeparateString(), ColorConstants.Green);
			_powerValueText.text = string.Format("{0}({1})", value.CurrentPower.ToSeparateString(), gainedPowerValue);

			// At max level the localized max marker is appended directly after the level number.
			// Otherwise the number stands alone.
			var maxInParenthesis = value.IsMaxLevel ? ScriptLocalization.TermDefinition_ValiantLevelupConfirmDialog.MaxInParenthesis : string.Empty;
			_levelCurrentValueText.text = string.Format("{0}{1}", value.CurrentLevel, maxInParenthesis);
			// The analytics call sits inside the binding, so it fires every time a non-null model
			// is bound: once at start and again on each context change.
			AnalyticsController.TrackHeroLeveledUp (value.PrevLevel, value.CurrentLevel);
		}

		/// <summary>
		/// Loads the actor prefab for the image id into the hero container. Once the load finishes,
		/// it moves the prefab by the negative of its face object's local position, which centers
		/// the face instead of the root. Prefabs with no face object keep their placement.
		/// </summary>
		private void SetValiantImageId(int value)
		{
			_heroContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), value)
				.Fire(
					t =>
					{
						var go = t.Result;

						var faceObj = go.GetFaceObject();
						if (faceObj != null)
						{
							go.transform.localPosition = -faceObj.transform.localPosition;
						}
					});
		}

		private void SetValiantName(string value)
		{
			_heroNameText.text = value;
		}

		private void SetPrevLevel(int value)
		{
			_levelPrevValueText.text = value.ToString();
		}

		/// <summary>
		/// The array becomes the list view's data context, and the list view builds its rows from
		/// it.
		/// </summary>
		private void SetSkillContents(ValiantLevelupSummaryContentModel[] value)
		{
			_skillListView.DataContext = value;
		}
	}
}
