/*
 * Shows a dialog listing obtained rewards, with experience and friendship points pulled out of the
 * list into their own rows, each with an icon and a total. StartInternal calls OnStart, which
 * applies the current model and subscribes to later data context changes. It then sets the
 * localized title and row labels and makes the receive button close the dialog. Each time a model
 * is applied, the button label and both icons are set and the remaining rewards go to the list
 * view. Each point row is shown only when the model carries a value for it.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common
{
	[DataContextType(typeof(RewardAcquisitionDialogModel))]
	public class RewardAcquisitionDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField] private Text _titleText;
		[SerializeField] private ListView _contentListView;

		/// <summary>
		/// Holds the serialized references for one point row: the Group object that is toggled, its
		/// icon, its caption label and its value text.
		/// </summary>
		[Serializable]
		private struct PointProperty
		{
			[SerializeField] private GameObject _group;
			public GameObject Group
			{
				get { return _group; }
				set { _group = value; }
			}
			[SerializeField] private Image _icon;
			public Image Icon
			{
				get { return _icon; }
				set { _icon = value; }
			}
			[SerializeField] private Text _label;
			public Text Label
			{
				get { return _label; }
				set { _label = value; }
			}
			[SerializeField] private Text _value;
			public Text Value
			{
				get { return _value; }
				set { _value = value; }
			}
		}
		[SerializeField] private PointProperty _expProperty;
		[SerializeField] private PointProperty _friendshipPointProperty;

		[SerializeField] private List<CommonButton> _footerButtons;
		#region DataContext
		Type IDataContextType.DataContextType { get { return typeof(RewardAcquisitionDialogModel); } }
		public RewardAcquisitionDialogModel ViewModel { get { return (RewardAcquisitionDialogModel)DataContext; } }

		/// <summary>
		/// The subscription handles models assigned later, and the trailing block applies a model
		/// that was already set before start, so both paths run the same four steps in the same
		/// order.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A null model is ignored, so the dialog keeps whatever content it last showed.
				if(ViewModel == null) return;
				SetBindingThis(ViewModel);
				SetRewards(ViewModel?.Rewards);
				SetExp(ViewModel?.Exp);
				SetFriendshipPoint(ViewModel?.FriendshipPoint);
			});
			if(ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetRewards(ViewModel?.Rewards);
				SetExp(ViewModel?.Exp);
				SetFriendshipPoint(ViewModel?.FriendshipPoint);
			}
		}
		#endregion
		/// <summary>
		/// Assumes _footerButtons has at least one entry, and treats the first one as the receive
		/// button.
		/// </summary>
		private CommonButton ReceiveButton { get { return _footerButtons[0]; } }
		protected override void StartInternal()
		{
			OnStart();
			_titleText.text = ScriptLocalization.TermDefinition_RewardAcquisitionDialog.ObtainedItem;
			_expProperty.Label.text = ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeExp;
			_friendshipPointProperty.Label.text = ScriptLocalization.TermDefinition_TermExtensions.RewardPlanTypeFriendshipPoint;
			#region bind receive button
			ReceiveButton.Click.Subscribe(_ =>
			{
				Close();
			});
			#endregion
		}

		private void SetBindingThis(RewardAcquisitionDialogModel value)
		{
			this.ReceiveButton.Label = value.ButtonLabel;
			// Icons load asynchronously and are not awaited, so the method returns before they
			// appear, and each model apply requests them again.
			_expProperty.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Exp).FireAndForget();
			_friendshipPointProperty.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.FriendshipPoint).FireAndForget();
		}

		private void SetRewards(RewardPlan[] value)
		{
			_contentListView.DataContext = value;
			// The list is hidden when the array is null or empty; for example, rewards made up
			// only of Exp entries leave an empty array and no list.
			_contentListView.gameObject.SetActive(value != null && value.Length > 0);
		}
		private void SetExp(long? value)
		{
			// When the value is null only the row is hidden, and the old text stays in the hidden
			// label.
			if (value != null) _expProperty.Value.text = value.Value.ToSeparateString();
			_expProperty.Group.SetActive(value != null);
		}
		private void SetFriendshipPoint(long? value)
		{
			if (value != null) _friendshipPointProperty.Value.text = value.Value.ToSeparateString();
			_friendshipPointProperty.Group.SetActive(value != null);
		}
	}
}
