/*
 * Bindable models behind the ability tree node views. The abstract base stores the learning node,
 * builds one line model per required node, and exposes the layout position and a grayout flag. The
 * concrete model copies the tree, node and image ids at construction. On first attach it picks the
 * tree type and subscribes to resources, available points, grade, learner abilities and the first
 * requirement. These feed the grayout, resource, grade and point properties, and every
 * subscription is held in Disposables.
 */
using System;
using System.Linq;
using Belsavio.DataModels;
using UniRx;
using System.ComponentModel;
using Belsavio.ResourceModel;
using UnityEngine;
using Belsavio.Models;
using WelneLio.Inventories;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio
{
	public class AbilityTreeNodeContentModel : AbilityTreeNodeContentModelBase
	{
		private bool _isEnoughAcademyGrade;
		private bool _isEnoughResources;
		private GradeInfo _grade;
		private int _availablePoint;
		/// <summary>
		/// Set from the same constructor argument as the base Node.
		/// </summary>
		private AbilityLearningNodeBase _node;

		public AbilityTreeNodeContentModel(
			AbilityLearningModel model
			, AbilityLearningNodeBase node
		) : base(node)
		{
			Model =  model;
			_node =  node;

			var nodeInfo = Node.Info;
			TreeId  = nodeInfo.TreeId;
			NodeId  = nodeInfo.NodeId;
			ImageId = nodeInfo.ImageId;
		}

		public AbilityLearningModel Model
		{
			get;
		}

		/// <summary>
		/// Name, Description and Rarity read through to Node.Info.Master on every access and raise
		/// no notification. A null Info gives an empty string or 0.
		/// </summary>
		public string Name
		{
			get { return Node.Info != null ? Node.Info.Master.Name : string.Empty; }
		}

		public string Description
		{
			get { return Node.Info != null ? Node.Info.Master.Description : string.Empty; }
		}

		public bool IsEnoughAcademyGrade
		{
			get => _isEnoughAcademyGrade;
			private set => SetProperty(ref _isEnoughAcademyGrade, value, nameof(IsEnoughAcademyGrade));
		}

		public bool IsEnoughResources
		{
			get => _isEnoughResources;
			private set => SetProperty(ref _isEnoughResources, value, nameof(IsEnoughResources));
		}

		public GradeInfo Grade
		{
			get => _grade;
			private set => SetProperty(ref _grade, value, nameof(Grade));
		}

		public int Rarity
		{
			get { return Node.Info != null ? Node.Info.Master.Rarity : 0; }
		}

		public int ImageId
		{
			get;
		}

		public int TreeId
		{
			get;
		}

		public int NodeId
		{
			get;
		}

		/// <summary>
		/// Assigned only in OnFirstAttaching, and its setter raises no notification.
		/// </summary>
		public AbilityTreeType TreeType
		{
			get;
			private set;
		}

		public int AvailablePoint
		{
			get => _availablePoint;
			private set => SetProperty(ref _availablePoint, value, nameof(AvailablePoint));
		}


        public int? ValiantId
		{
			get;
			private set;
		}

		/// <summary>
		/// Research trees also watch resource changes. AvailablePoint is watched only when the node
		/// info provides it.
		/// </summary>
		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			TreeType = Model.IsResearch ? AbilityTreeType.Research : AbilityTreeType.Valiant;

			if (TreeType == AbilityTreeType.Research)
			{
				Disposables.Add(Model.Resources.Changed.Subscribe(_ =>
				{
					// リソースが変わったら、足りているかを更新する
					IsEnoughResources = _node.Requirements.IsResourceEnough();
				}));
			}

			var info = Node.Info;

			if (info.AvailablePoint != null)
			{
				Disposables.Add(info.AvailablePoint.SubscribeItemChanged(p =>
				{
					AvailablePoint = p.Point;
					// ValiantId changes alongside AvailablePoint but raises no notification.
					ValiantId      = p.ValiantId;
				}));
			}

            Disposables.Add(Node.Info.Grade.SubscribeItemChanged(g =>
			{
				// Grade is rebuilt from Node.Info on each change, not from the item passed to the
				// handler.
				Grade              = new GradeInfo(Node.Info);
			}));
            
			Disposables.Add(Node.Learner.AbilityChanged.Subscribe(_ =>
			{
				UpdateGrayout();
			}));

			// Only the first requirement's Changed stream is watched, and it is null-checked at
			// both levels.
			var d = Node.Requirements.FirstOrDefault();

			if (d != null && d.Changed != null)
			{
				Disposables.Add(d.Changed.Subscribe(_ =>
				{
					UpdateGrayout();
				}));
			}

			// Computes the values once so they are correct before any event fires.
			UpdateGrayout();
		}

		/// <summary>
		/// A node is grayed when the academy grade or the abilities are insufficient; for example,
		/// enough grade but a missing ability is still grayed. The resource flag is refreshed on
		/// every call, whatever the tree type.
		/// </summary>
		private void UpdateGrayout()
		{
			var nodeInfo = Node.Info;
			IsEnoughAcademyGrade
				= nodeInfo.IsEnoughAcademyGrade;

			// Reads the backing field that the IsEnoughAcademyGrade setter just wrote.
			IsGrayout = _isEnoughAcademyGrade == false || Node.Requirements.IsAbilityEnough() == false;
			
			IsEnoughResources = Node.Requirements.IsResourceEnough();
		}
	}

	public abstract class AbilityTreeNodeContentModelBase : DisposeOnDetachingBindableBase
    {
        protected AbilityTreeNodeContentModelBase(
            AbilityLearningNodeBase node
        )
        {
            Node = node;
            // Builds one line model per required node, once, in the constructor. No required nodes
            // gives an empty array.
            Lines = node.RequiredNodes.Select(x => new AbilityTreeNodeLineContentModel(node, x)).ToArray();
        }

        #region Bindable Properties

        private AbilityLearningNodeBase _node;

        public AbilityLearningNodeBase Node
        {
            get => _node;
            private set => SetProperty(ref _node, value, nameof(Node));
        }

        /// <summary>
        /// Reads through to the node's layout and raises no notification.
        /// </summary>
        public Position Position => Node.Layout;

        private AbilityTreeNodeLineContentModel[] _lines;

        public AbilityTreeNodeLineContentModel[] Lines
        {
            get => _lines;
            private set => SetProperty(ref _lines, value, nameof(Lines));
        }

        private bool _isGrayout;
        public bool IsGrayout
        {
            get => _isGrayout;
            protected set => SetProperty(ref _isGrayout, value, nameof(IsGrayout));
        }


        #endregion
    }

    
}
