/*
 * Shows one reward from opening a treasure box. Binding a TreasureBoxInventoryResultContentModel
 * passes its RewardPlan to the inner content control and fires the animator's Play trigger.
 * SetData is the entry point when a model is bound. SourcePropertyChanged repeats the assignment
 * when the model reports a Reward change. Removing the data context also empties the inner
 * control, so it does not keep showing the previous reward.
 */
using System;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Pages.TreasureBox
{
	[DataContextType(typeof(TreasureBoxInventoryResultContentModel))]
	public class TreasureBoxInventoryResultContent : WelneLio.UI.Controls.CommonView, IDataContextType
	{
		[SerializeField]
		private ContentControl rewardContent;

		[SerializeField]
		private Animator _rewardAnimator;

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(TreasureBoxInventoryResultContentModel);
			}
		}

		[BindingProperty("Reward")]
		public RewardPlan Reward
		{
			set
			{
				this.rewardContent.DataContext = value;
				// Every assignment fires Play, including one caused by a later Reward change, so
				// the reveal animation runs again each time.
				this._rewardAnimator.SetTrigger("Play");
			}
		}

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			// Only the null case is handled here. A non-null model is applied through SetData.
			if (this.ViewModel == null)
			{
				this.rewardContent.DataContext = null;
			}
		}

		public TreasureBoxInventoryResultContentModel ViewModel
		{
			get { return (TreasureBoxInventoryResultContentModel)this.DataContext; }
		}

		protected override void SetData(object source)
		{
			// this == null tests for a destroyed Unity object. A null source returns without
			// touching the view.
			if (source == null || this == null)
			{
				return;
			}

			var data = source as TreasureBoxInventoryResultContentModel;
			if (data == null)
			{
				// A model of the wrong type throws instead of being bound.
				throw new InvalidCastException(string.Concat(source.GetType(), " can't cast Belsavio.Pages.TreasureBox.TreasureBoxInventoryResultContentModel"));
			}

			base.SetData(source);
			this.SetData(data);
		}

		private void SetData(TreasureBoxInventoryResultContentModel data)
		{
			this.Reward = data.Reward;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryResultContentModel;
			if (d == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryResultContentModel;
			if (d == null)
			{
				return;
			}

			// Only a Reward change is applied. Other names fall through with no effect.
			switch (e.PropertyName)
			{
				case "Reward":
					this.Reward = d.Reward;
					break;
				default:
					break;
			}
		}
	}
}
