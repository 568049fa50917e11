/*
 * Holds a set of ability trees and looks up trees, nodes and grades inside them by id. GetGrade
 * goes through GetNode, which goes through GetTree, so each lookup scans Trees linearly and
 * returns null as soon as one level is missing. The record accessor and the type registration
 * expose the single "trees" field at index 0. SetRepository passes the master repository on to the
 * trees it holds.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {

	public class AbilityMaster : IRecordAccessor, IDependent<MasterRepository> {
		protected MasterRepository _masters;

		public AbilityTreeMaster GetTree(int treeId) {
			return this.Trees.FirstOrDefault(x => x.Id == treeId);
		}
		
		public AbilityNodeMaster GetNode(int treeId, int nodeId) {
			var tree = GetTree(treeId);
			if (tree == null) return null;
			return tree.Nodes.FirstOrDefault(x => x.Id == nodeId);
		}
		
		public AbilityGradeMaster GetGrade(int treeId, int nodeId, int grade) {
			var node = GetNode(treeId, nodeId);
			if (node == null) return null;
			// Grades are numbered from 1: grade 1 reads element 0, and grade 0 or a grade past the
			// end yields null instead of throwing.
			return node.Grades.ElementAtOrDefault(grade - 1);
		}
		
		private int? _nodeCount;
		public int NodeCount {
			get {
				// Counted once, on first read, across the nodes of every tree and then kept; Trees
				// must be non-null by then.
				if (!_nodeCount.HasValue)
					_nodeCount = this.Trees.SelectMany(x => x.Nodes).Count();
				return _nodeCount.Value;
			}
		}

		public AbilityTreeMaster[] Trees {
			get;
			set;
		}

		public AbilityMaster() { }
		public AbilityMaster(System.Collections.Generic.IEnumerable<AbilityTreeMaster> trees) {
			if (trees != null) this.Trees = trees.Select(a => a.DeepClone()).ToArray();
		}
		public AbilityMaster(AbilityMaster x) : this(x.Trees) {
		}
		static AbilityMaster() {
			TypeRepository.Register(typeof(AbilityMaster), new ComplexTypeInfo(typeof(AbilityMaster), new[]{new RecordFieldInfo(typeof(AbilityTreeMaster[]), "trees", 0)}, 0x519648F7, New, null));
		}

		private static AbilityMaster New() {
			return new AbilityMaster();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Trees;
			} 
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Trees = (AbilityTreeMaster[])value; break;
			} 
		}
	
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (this.Trees != null) this.Trees.SetRepository(repository);
		}


	}
}
