/*
 * Shows one reward row: the reward's icon, display name and separator-formatted quantity, over a
 * background whose transparency alternates by row index. At start the view subscribes to
 * DataContext changes and redraws on each one. It also draws at once if a model was already
 * assigned before start. The model pairs a fixed RewardPlan with an index that can be changed.
 */
using System;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using WelneLio;
using Belsavio.ResourceModel;
using Belsavio.UI;
using WelneLio.UI;
using UniRx;

namespace Belsavio.Pages.Quests
{
	[DataContextType(typeof(IndexedRewardContentModel))]
	public class IndexedRewardContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField] Image _iconImage;
		[SerializeField] Text _labelText;
		[SerializeField] Text _valueText;
		[SerializeField] Image _backgroundImage;

		System.Type IDataContextType.DataContextType
		{
			get { return typeof(IndexedRewardContentModel); }
		}

		// ------ データをあらわすプロパティ -----------------
		public IndexedRewardContentModel ViewModel
		{
			get { return (IndexedRewardContentModel)DataContext; }
		}

		void OnStart()
		{
			// DataContextの変更通知
			this.DataContextChanged.Subscribe(dc =>
			                                  {
			                                  	// A change to a null context is ignored, so the row
			                                  	// keeps its previous reward and shading.
			                                  	if (ViewModel == null)
			                                  	{
			                                  		return;
			                                  	}
			                                  	SetRewardPlan(ViewModel == null ? null : ViewModel.RewardPlan);
			                                  	SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			                                  });

			// 既にDataContextがセットされていた場合
			if (ViewModel != null)
			{
				// Covers a context assigned before the subscription existed, which would otherwise
				// not show until the next change.
				SetRewardPlan(ViewModel == null ? null : ViewModel.RewardPlan);
				SetIndex(ViewModel == null ? 0 : ViewModel.Index);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		// ------ Private method -----------------

		void SetRewardPlan(RewardPlan value)
		{
			_iconImage.SetRewardIconAsync(this.GetAssetManager(), value);
			_labelText.text = value.GetDisplayName();
			_valueText.text = value.Quantity.ToSeparateString();
		}

		void SetIndex(int value)
		{
			var color = _backgroundImage.color;
			// Even indexes get a half-transparent background and odd ones a fully transparent one:
			// index 0 gives alpha 0.5, index 1 gives 0, which stripes alternate rows.
			color.a = value % 2 == 0 ? 0.5f : 0f;
			_backgroundImage.color = color;
		}
	}

	public class IndexedRewardContentModel : IIndexedContentModel
	{

		public IndexedRewardContentModel(RewardPlan rewardPlan)
		{
			RewardPlan = rewardPlan;
		}

		public RewardPlan RewardPlan { get; private set; }

		/// <summary>
		/// Settable apart from the reward plan; only its parity affects the row's look.
		/// </summary>
		public int Index { get; set; }
	}
}
