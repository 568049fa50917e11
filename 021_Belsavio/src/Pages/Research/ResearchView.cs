/*
 * Shows the research list: localized title and labels, the total of completed research, a circular
 * menu of ResearchContentModel items, an optional related job panel, and info and return buttons.
 * SetData checks for a ResearchViewModel and copies its three values through the setters, then
 * wires the list's clicks; later source property changes call the same setters by name. A clicked
 * tree is published through a subject, after a confirmation dialog when its world age is lacking,
 * and AwaitItemClick turns the next published tree into a task for the page.
 */
using I2.Loc;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using Belsavio.Controls;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.DataModels;

using GeneratedCommon.Tasks;


namespace Belsavio.Pages.Research
{
	[DataContextType(typeof(ResearchViewModel))]
	public partial class ResearchView : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		[SerializeField] private Text _titleText = null;
		[SerializeField] private CommonButton _infoButton = null; 
		[SerializeField] private Text _completedLabelText = null; 
		[SerializeField] private Text _completedValueText = null; 
		[SerializeField] private CircleMenuAnimator _circleMenuAnimator = null;
		[SerializeField] private ListView _contentlistView = null;
		[SerializeField] private CanvasGroup _jobGroup = null;
		[SerializeField] private ContentControl _jobContent = null;
		[SerializeField] private CommonButton _returnButton = null;

		Vector2 _defaultScrollOffset;

		/// <summary>
		/// A plain Rx Subject does not replay, so only trees published after AwaitItemClick
		/// subscribes complete its task; a click with no awaiter is lost.
		/// </summary>
		System.Reactive.Subjects.Subject<AbilityLearningTree> _itemSelected = new System.Reactive.Subjects.Subject<AbilityLearningTree>();

        Type IDataContextType.DataContextType
        {
            get { return typeof(ResearchViewModel); }
        }

		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = ScriptLocalization.TermDefinition_Common.Research;
			_completedLabelText.text = ScriptLocalization.TermDefinition_ResearchView.CompletedResearch;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			_infoButton.Click.Subscribe(_ =>
			{
				this.ShowSummaryDialog();
			});
		}

		private void OnDataInitialized(ResearchViewModel data)
		{
			// Trees is the view model's lazy sequence, so Count() here and ToArray() in the Trees
			// setter each build fresh ResearchContentModel objects and read the academy grade
			// again.
			_circleMenuAnimator.StartInitialAnimation(data.Trees.Count());

			// This runs on every typed SetData call, so each new data context adds another click
			// subscription to DataContextDisposables.
			DataContextDisposables.Add(_contentlistView.ItemClicked.Subscribe(t =>
			{
				var tree = ((ResearchContentModel)t.EventArgs.Item).Tree;

				// Only a lacking world age asks for confirmation; otherwise the tree opens directly.
				if (tree.IsWorldAgeSufficient == RequirementSufficiency.Lack)
				{
					string message = string.Format(ScriptLocalization.TermDefinition_ResearchView.LackOfWorldAgeForResearchFormat, tree.RequiredWorldAgeMaster.Name);

					this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.LackOfWorldAgeAtResearchAbilityTreeSelection, message, CommonDialogMode.Confirmation, CancelOnUnsubscribed).OnSuccess(ok =>
					{
						// A declined dialog publishes nothing, so AwaitItemClick keeps waiting.
						if (ok)
							_itemSelected.OnNext(tree);
					}).FireAndForget();
				}
				else
				{
					_itemSelected.OnNext(tree);
				}
			}));
		}

		[BindingProperty("CompletedCount")]
		public int CompletedCount
		{
			set
			{
				_completedValueText.text = value.ToSeparateString();
			}
		}

		[BindingProperty("Trees")]
		public IEnumerable<ResearchContentModel> Trees
		{
			set
			{
				_contentlistView.DataContext = value.ToArray();
			}
		}

		[BindingProperty("RelatedJob")]
		public JobContentModel RelatedJob
		{
			set
			{
				_jobContent.DataContext = value;
				UpdateLayout(value != null);
			}
		}

		private void UpdateLayout(bool isJobEnabled)
		{
			// Alpha 0 with blocksRaycasts false hides the job group and stops it from taking
			// clicks; a null job puts it in that state.
			_jobGroup.alpha = isJobEnabled ? 1 : 0;
			_jobGroup.blocksRaycasts = isJobEnabled;
		}

		internal Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set on every call, and the returned task completes on the
			// button's first click after this call.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public Task<AbilityLearningTree> AwaitItemClick(CancellationToken ct)
		{
			return _itemSelected.ToFirstTask(ct);
		}

		public ResearchViewModel ViewModel { get { return (ResearchViewModel)DataContext; } }

		/// <summary>
		/// The research summary dialog, as the view model makes it.
		/// </summary>
		private void ShowSummaryDialog()
		{
			this.GetDialogGroup().ShowDialogAsync(ViewModel.CreateResearchSummaryDialogModel()).FireAndForget();
		}

		protected override void SetData(object source)
		{
			// this == null uses Unity's overloaded equality, which is true for a destroyed
			// component, so a destroyed view ignores the data; a null source is ignored as well.
			if (source == null || this == null) return;

			var asResearchViewModel = source as ResearchViewModel;
			if (asResearchViewModel == null)
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Research.ResearchViewModel");

			base.SetData(source);
			SetData(asResearchViewModel);
		}

		private void SetData(ResearchViewModel data)
		{
			this.CompletedCount = data.CompletedCount;
			this.Trees = data.Trees;
			this.RelatedJob = data.RelatedJob;

			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var vm = this.DataContext as ResearchViewModel;
			if (vm == null) return;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var vm = this.DataContext as ResearchViewModel;
			if (vm == null) return;

			// Only these three names are handled, and they must match the strings
			// ResearchViewModel passes to OnPropertyChanged.
			if (e.PropertyName == "CompletedCount")
				this.CompletedCount = vm.CompletedCount;

			if (e.PropertyName == "Trees")
				this.Trees = vm.Trees;

			if (e.PropertyName == "RelatedJob")
				this.RelatedJob = vm.RelatedJob;
		}
	}
}
