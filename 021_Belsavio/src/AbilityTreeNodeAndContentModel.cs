/*
 * Node model whose grayout tracks the learner's abilities. It recomputes grayout once on first
 * attach and again whenever the grade of any required node changes.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using GeneratedCommon.Data;
using WelneLio.ComponentModel;
using UniRx;

namespace Belsavio
{
	public class AbilityTreeNodeAndContentModel : AbilityTreeNodeContentModelBase
    {
        public AbilityTreeNodeAndContentModel(
            AbilityLearningModel model
            , AbilityLearningNodeBase node
        ): base(node)
        {

		}

	    /// <summary>
	    /// Merges the grade-change streams of all required nodes into one subscription held in
	    /// Disposables. With no required nodes, only the initial update runs.
	    /// </summary>
	    protected override void OnFirstAttaching()
	    {
		    Disposables.Add(Node.RequiredNodes
				.Select(n => n.Info.Grade.Changed
			    ).Merge().Subscribe(_ => { UpdateGrayout(); }));

		    UpdateGrayout();
	    }

	    private void UpdateGrayout()
	    {
		    IsGrayout = !Node.Requirements.IsAbilityEnough();
	    }
    }
}
