/*
 * Root master for abilities. It holds an array of trees and looks up a tree, a node within a tree,
 * or a node's grade by id, returning null as soon as any level is missing. The total node count is
 * computed on first read and then cached. Registration and the index accessors cover the single
 * Trees field, and SetRepository passes the repository down to the trees.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 特性全体のマスター
	/// </summary>
	public class AbilityMaster : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Filled on the first NodeCount read; assigning Trees afterwards does not clear it.
		/// </summary>
		private int? _nodeCount;
		protected MasterRepository _masters;

		/// <summary>
		/// このマスターが持つツリー情報をIdで検索する
		/// </summary>
		public AbilityTreeMaster GetTree(int treeId)
		{
			// Returns the first tree whose Id matches, or null when there is none.
			return Trees.FirstOrDefault(x => x.Id == treeId);
		}

		/// <summary>
		/// このマスターが持つノード情報を検索する
		/// </summary>
		public AbilityNodeMaster GetNode(int treeId, int nodeId)
		{
			var tree = GetTree(treeId);
			if (tree == null) return null;
			return tree.Nodes.FirstOrDefault(x => x.Id == nodeId);
		}

		/// <summary>
		/// このマスターが持つノード別のグレード情報を検索する
		/// </summary>
		public AbilityGradeMaster GetGrade(int treeId, int nodeId, int grade)
		{
			var node = GetNode(treeId, nodeId);
			if (node == null) return null;
			// Grades are 1-based, so grade 1 reads Grades[0]. A grade of 0 or one past the end
			// gives null instead of throwing.
			return node.Grades.ElementAtOrDefault(grade - 1);
		}

		/// <summary>
		/// ノード総数
		/// </summary>
		public int NodeCount
		{
			get
			{
				if (!_nodeCount.HasValue)
				{
					// Counts the nodes across every tree; for example, trees with 3 and 5 nodes
					// give 8.
					_nodeCount = (from tree in Trees
						from node in tree.Nodes
						select node).Count();
				}
				return _nodeCount.Value;
			}
		}

		/// <summary>
		/// 個別のツリー設定マスター
		/// </summary>
		public AbilityTreeMaster[] Trees { get; set; }

		public AbilityMaster() { }
		public AbilityMaster(AbilityTreeMaster[] trees)
		{
			Trees = trees;
		}

		static AbilityMaster()
		 {
			TypeRepository.Register(typeof(AbilityMaster), new ComplexTypeInfo(typeof(AbilityMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(AbilityTreeMaster[]), "trees", 0, false)
			}, typeGuid: -1814598031, accessor: () => new AbilityMaster(), recordAccessor: null));
		}
		object IRecordAccessor.Get(int index) { switch (index) {
			case 0: return this.Trees;
			default: return null;/*<ここには通常来ない>*/
		} }
		/// <summary>
		/// No field of this type is numeric, so every index returns the default Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) { switch (index) {
		} return default(Number); }
		void IRecordAccessor.Set(int index, object value) { switch (index) {
			case 0: this.Trees = (AbilityTreeMaster[])value; break;
		} }
		void IRecordNumberAccessor.SetNumber(int index, Number value) { switch (index) {
		} }
		MasterRepository MasterRepository => _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The repository is forwarded only when Trees is non-null.
			if (Trees != null) Trees.SetRepository(repository);
		}
	}
}
