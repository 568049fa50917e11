/*
 * Shows one reward row: the reward's icon, display name and quantity, over a background whose
 * transparency alternates with the row's index. IndexedRewardContent reads an
 * IndexedRewardContentModel from its DataContext, redraws on each context change and once at
 * start, and the model carries a fixed RewardPlan plus a settable Index.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages
{
	[DataContextType(typeof(IndexedRewardContentModel))]
	public class IndexedRewardContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Image _iconImage;

		[SerializeField]
		private Text _labelText;

		[SerializeField]
		private Text _valueText;

		[SerializeField]
		private Image _backgroundImage;

		Type IDataContextType.DataContextType
		{
			get { return typeof(IndexedRewardContentModel); }
		}

		public new IndexedRewardContentModel ViewModel
		{
			get { return (IndexedRewardContentModel)DataContext; }
		}

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A cleared context is ignored, so the row keeps showing its last reward.
				if (ViewModel == null)
				{
					return;
				}
				SetRewardPlan(ViewModel == null ? null : ViewModel.RewardPlan);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			});
			if (ViewModel != null)
			{
				SetRewardPlan(ViewModel == null ? null : ViewModel.RewardPlan);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetRewardPlan(RewardPlan value)
		{
			_iconImage.SetRewardIconAsync(this.GetAssetManager(), value);
			_labelText.text = value.GetDisplayName();
			_valueText.text = value.Quantity.ToSeparateString();
		}

		void SetIndex(int value)
		{
			var color = _backgroundImage.color;
			// Even indices get half alpha and odd ones none, striping the list: index 4 gives 0.5,
			// index 5 gives 0.
			color.a = (value % 2 == 0 ? 0.5f : 0.0f);
			_backgroundImage.color = color;
		}
	}

	public class IndexedRewardContentModel : IIndexedContentModel
	{
		public IndexedRewardContentModel(RewardPlan rewardPlan)
		{
			RewardPlan = rewardPlan;
		}

		public RewardPlan RewardPlan
		{
			get;
			private set;
		}

		/// <summary>
		/// Unlike RewardPlan, whose setter is private, Index can be assigned after construction, so
		/// a row's position is set apart from its reward.
		/// </summary>
		public int Index
		{
			get;
			set;
		}
	}
}
