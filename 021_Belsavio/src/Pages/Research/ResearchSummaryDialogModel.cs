/*
 * Holds the summary dialog's data: one summary content model for each city ability learning tree
 * and the sum of their completed nodes. The values are computed in the constructor and recomputed
 * whenever the city ability changes after the model is first attached.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System;
using System.Linq;

namespace Belsavio.Pages.Research
{
	public class ResearchSummaryDialogModel : DisposeOnDetachingBindableBase
	{
		private struct NotifyRecord
		{
			public int CompletedCount;
			public ResearchSummaryAbilityTreeContentModel[] ContentModels;
		}

    	/// <summary>
    	/// The backing fields live in one struct so SetProperty can take ref _value.X; this only
    	/// reaches the stored struct because _value is a field, not a property.
    	/// </summary>
    	private NotifyRecord _value;
		private readonly ResearchModel _model;

		private static readonly System.ComponentModel.PropertyChangedEventArgs CompletedCountProperty = new System.ComponentModel.PropertyChangedEventArgs("CompletedCount");
		private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");

		
		public int CompletedCount { get { return _value.CompletedCount; } set { SetProperty(ref _value.CompletedCount, value, CompletedCountProperty); } }
		public ResearchSummaryAbilityTreeContentModel[] ContentModels { get { return _value.ContentModels; } set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); } }

		public ResearchSummaryDialogModel(ResearchModel model)
		{
			_model = model;

			Invalidate();
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			Disposables.Add(_model.CityAbility.AbilityChanged.Subscribe(_ => Invalidate()));
		}

		private void Invalidate()
		{
			var trees = _model.CityAbilityLearningTrees;
			ContentModels = trees.Select(tree => new ResearchSummaryAbilityTreeContentModel(tree)).ToArray();
			// Example: trees with 3, 0 and 5 completed nodes give CompletedCount 8; the tree
			// sequence is enumerated once for the models and once more for the sum.
			CompletedCount = trees.Select(tree => tree.GetCompletedNodeCount()).Sum();
		}
	}
}
