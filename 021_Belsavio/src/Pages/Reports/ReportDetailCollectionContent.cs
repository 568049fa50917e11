/*
 * Shows a collection report: its body text, a list of gained resources and a list of gained
 * rewards. A localized "None" text appears under each list whose data is null or empty. The model
 * turns the report's resources into parameter rows and passes its rewards through unchanged. The
 * view applies the model at start and on each later data context change, then sets its fixed
 * headers.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportDetailCollectionContentModel))]
	public class ReportDetailCollectionContent : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _bodyText;
		[SerializeField]
		private Text _resourceHeaderText;
		[SerializeField]
		private ListView _resourceContentListView;
		[SerializeField]
		private Text _resourceContentListText;
		[SerializeField]
		private Text _rewardHeaderText;
		[SerializeField]
		private ListView _rewardContentListView;
		[SerializeField]
		private Text _rewardContentListText;

		Type IDataContextType.DataContextType { get { return typeof(ReportDetailCollectionContentModel); } }

		public ReportDetailCollectionContentModel ViewModel
		{
			get { return (ReportDetailCollectionContentModel)DataContext; }
		}

		private void OnStart()
		{
			// Non-null changes rebind all three parts; a null model returns early and keeps the
			// previous content.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBody(ViewModel == null ? null : ViewModel.Body);
				SetResourceContents(ViewModel == null ? null : ViewModel.ResourceContents);
				SetRewardContents(ViewModel == null ? null : ViewModel.RewardContents);
			});

			if (ViewModel != null)
			{
				SetBody(ViewModel == null ? null : ViewModel.Body);
				SetResourceContents(ViewModel == null ? null : ViewModel.ResourceContents);
				SetRewardContents(ViewModel == null ? null : ViewModel.RewardContents);
			}
		}

		/// <summary>
		/// The bindings run before the labels are assigned. The setters only toggle the
		/// placeholders' visibility and never their text, so this order does not affect what they
		/// show.
		/// </summary>
		protected override void StartInternal()
		{
			OnStart();
			_resourceHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailCollectionContent.GainedResources;
			_rewardHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailCollectionContent.GainedReward;
			_resourceContentListText.text = ScriptLocalization.TermDefinition_Common.None;
			_rewardContentListText.text = ScriptLocalization.TermDefinition_Common.None;
		}

		private void SetBody(string value)
		{
			_bodyText.text = value;
		}

		private void SetResourceContents(ParameterContentModel[] value)
		{
			// Null is treated as empty. The placeholder then shows, and the list view still
			// receives null.
			_resourceContentListText.gameObject.SetActive(!(value ?? Enumerable.Empty<ParameterContentModel>()).Any());
			_resourceContentListView.DataContext = value;
		}

		private void SetRewardContents(RewardPlan[] value)
		{
			_rewardContentListText.gameObject.SetActive(!(value ?? Enumerable.Empty<RewardPlan>()).Any());
			_rewardContentListView.DataContext = value;
		}
	}

	public class ReportDetailCollectionContentModel : IReportDetailContentModel
	{
		public ReportDetailCollectionContentModel(ReportCollection report)
		{
			Body = report.Body;
			// `EmptyIfNull` turns missing resources into an empty array, so the placeholder shows.
			// Rewards are passed through as they are and may be null, which the view also handles.
			ResourceContents = report.Resources.EmptyIfNull().Select(x => new ParameterContentModel(x)).ToIndexedArray();
			RewardContents = report.Rewards;
		}

		public string Body { get; private set; }
		public ParameterContentModel[] ResourceContents { get; private set; }
		public RewardPlan[] RewardContents { get; private set; }
	}
}
