/*
 * Shows one ranking reward tier. It writes the rank range into a localized header and hands the
 * reward plans to a list view. This happens at start and again on every data context change.
 * Nothing is drawn while the data context is null, so a row started before its model arrives waits
 * for the change event.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Event
{
	[DataContextType(typeof(EventDetailRankingRewardChildContentModel))]
	public partial class EventDetailRankingRewardChildContent : CommonView, IDataContextType
	{
		System.Type IDataContextType.DataContextType => typeof(EventDetailRankingRewardChildContentModel);
		public EventDetailRankingRewardChildContentModel ViewModel => (EventDetailRankingRewardChildContentModel)this.DataContext;
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				this.SetRequiredRank(ViewModel == null ? null : ViewModel.RequiredRank);
				this.SetRewards(ViewModel == null ? null : ViewModel.Rewards);
			});


			if (ViewModel != null)
			{
				this.SetRequiredRank(ViewModel == null ? null : ViewModel.RequiredRank);
				this.SetRewards(ViewModel == null ? null : ViewModel.Rewards);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			this.OnStart();
		}
		void SetRequiredRank(string value)
		{
			// The rank string, such as "1-3" or "5", is passed as the single format argument of
			// the localized rank format.
			_headerText.text = string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, value);
		}
		void SetRewards(RewardPlan[] value)
		{
			_contentListView.DataContext = value;
		}
	}
}
