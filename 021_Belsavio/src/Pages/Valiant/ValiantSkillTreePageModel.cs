/*
 * Page model for a valiant's ability learning tree. The constructor builds an AbilityLearningModel
 * from the group's valiant and opens its default tree. Opening a tree creates a new
 * AbilityTreeViewModel and reloads the tree list. It also subscribes to ability changes so that
 * CanSkillReset is raised again. ChangeTree swaps to another tree id and raises TreeModel.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// 個別ページのモデル
	/// </summary>
	/// <seealso cref="WelneLio.ComponentModel.DisposeOnDetachingBindableBase" />
	public class ValiantSkillTreePageModel : DisposeOnDetachingBindableBase
	{
		AbilityLearningTree[] _trees;

		Belsavio.Models.AbilityLearningModel _model;

		public ValiantSkillTreePageModel(ValiantGroupModel groupModel)
		{
			GroupModel = groupModel;

			var valiantModel = GroupModel.ValiantModel;
			_model = new Belsavio.Models.AbilityLearningModel(valiantModel);

			CreateAbilityTreeViewModel(_model.DefaultTreeId);
		}

		public ValiantGroupModel GroupModel { get; set; }
		AbilityLearningRepository AbilityLearning => _model.Repository;
		/// <summary>
		/// The cast throws InvalidCastException if the repository's learner does not implement
		/// IValiantAbilityLearner.
		/// </summary>
		WelneLio.Inventories.INotifyItemChangedItem<Belsavio.DataModels.Valiant> Valiant => ((IValiantAbilityLearner)AbilityLearning.Learner).Valiant;

		public int ValiantId => Valiant.Item.Id;

		public AbilityTreeViewModel TreeModel { get; private set; }

		public IEnumerable<AbilityLearningTree> Trees
		{
			get { return _trees; }
			private set
			{
				// ToArray takes a snapshot, so later changes to the source sequence are not seen
				// until the setter runs again.
				_trees = value.ToArray();
				OnPropertyChanged(nameof(Trees));
			}
		}

		void CreateAbilityTreeViewModel(int treeId)
		{
			TreeModel = new AbilityTreeViewModel(_model, treeId);
			Trees = AbilityLearning.Trees;

			Disposables.Add(
				AbilityLearning.Learner.AbilityChanged.Subscribe(
					_ =>
					{
						OnPropertyChanged(nameof(CanSkillReset));
					}));
		}

		public void ChangeTree(int treeId)
		{
			// Asking for the tree already shown returns early: nothing is rebuilt and no change is
			// raised.
			if (TreeModel.Tree.TreeId == treeId) return;

			CreateAbilityTreeViewModel(treeId);
			OnPropertyChanged(nameof(TreeModel));
		}

		/// <summary>
		/// True whenever the two point counts differ, for example 10 and 7. Equal counts such as 10
		/// and 10 give false.
		/// </summary>
		public bool CanSkillReset => Valiant.Item.GetSkillPoint() != Valiant.Item.GetAvailableSkillPoint();
	}
}
