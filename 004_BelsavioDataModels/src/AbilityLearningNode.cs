/*
 * Models one ordinary, non-AND node of an ability learning tree, reading its master data and the
 * grade held in Info. The node turns its grade table into current, next and maximum abilities,
 * upgrade time, rewards and requirements. Resolve links the node to its prerequisite nodes and
 * creates AND nodes for conditions that name several nodes. RequiredNodes is only set once the
 * Resolve iterator has run to the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OcApi;

namespace Belsavio.DataModels
{
	public class AbilityLearningNode : AbilityLearningNodeBase
	{
		public override bool IsAndNode
		{
			get { return false; }
		}

		public override Position Layout
		{
			get
			{
				return Master.Layout;
			}
		}

		internal AbilityNodeMaster Master
		{
			get
			{
				return Info.Master;
			}
		}

		public override AbilityUpgradeInfo GetAbilityUpgradeInfo()
		{
			var before = GetAbilities();
			var after = GetNextAbilities();
			var max = Master.Grades.Last().Abilities;
			var abi = AbilityUpgradeItem.Create(before, after, max, Masters);

			var rewards = GetAbilityGradeMaster(Grade + 1).Rewards;

			return new AbilityUpgradeInfo(abi, RequiredSeconds, OriginalRequiredSeconds, Requirements, rewards);
		}

		/// <summary>
		/// Maps a 1-based grade to a Grades index and clamps it. Grade 0 gives index 0, and a grade
		/// past the last gives the last entry, so at max grade GetAbilityUpgradeInfo reads the last
		/// grade's rewards.
		/// </summary>
		AbilityGradeMaster GetAbilityGradeMaster(int grade)
		{
			var pos = grade - 1;
			if (pos < 0) pos = 0;
			if (!(pos < Master.Grades.Length)) pos = Master.Grades.Length - 1;
			return Master.Grades[pos];
		}

		internal AbilityIndexedValue[] GetAbilities()
		{
			return GetAbilities(Grade);
		}

		AbilityIndexedValue[] GetNextAbilities()
		{
			return GetAbilities(Grade + 1);
		}

		/// <summary>
		/// Grade 0 means not learned, so the node has no abilities yet. Grade 3 reads Grades[2].
		/// </summary>
		AbilityIndexedValue[] GetAbilities(int grade)
		{
			if (grade == 0) return new AbilityIndexedValue[0];

			return GetAbilityGradeMaster(grade).Abilities;
		}

		internal AbilityLearningNode(AbilityLearningTree parent, AbilityNodeMaster master) : base(parent, master)
		{
		}

		/// <summary>
		/// Each entry of RequiredConditions is one OR alternative. Node conditions for another tree
		/// are skipped, and a null TreeId counts as this tree. Alternatives that match no node add
		/// nothing.
		/// </summary>
		internal IEnumerable<AbilityLearningAndNode> Resolve(IEnumerable<AbilityLearningNode> nodes)
		{
			var list = new List<AbilityLearningNodeBase>();

			if(Master.RequiredConditions == null)
			{
				RequiredNodes = list;
				yield break;
			}

			foreach(var cond in Master.RequiredConditions)
			{
				var modles = cond.AndConditions.OfType<ConditionAbilityNode>()
					.Where(r => r.TreeId == null || r.TreeId == Info.TreeId)
					.Select(r => new {r, n = nodes.FirstOrDefault(x => x.Info.NodeId == r.NodeId)})
					.Where(a => a.n != null)
					.Select(a =>a.n)
					.Distinct()
					.ToArray();

				if (modles.Length == 0)
					continue;

				// A single matched node is linked directly. Only alternatives with several nodes
				// create and yield an AND node.
				if(modles.Length == 1)
				{
					list.Add(modles[0]);
					continue;
				}

				var andNod = new AbilityLearningAndNode(this, cond, modles);
				list.Add(andNod);
				yield return andNod;
			}

			RequiredNodes = list;
		}

		protected override IEnumerable<Requirement> GetRequirementsInternal()
		{
			// Building-grade and prerequisite requirements apply only before the first grade is
			// learned. One condition becomes an AND requirement and several become an OR
			// requirement.
			if (Grade == 0)
			{
				if (Master.RequiredGrade != null)
				{
					var bid = Parent.Learner.GetBuildingMasterId();
					yield return new RequirementBuilding(new ConditionBuilding(bid, Master.RequiredGrade.Value));
				}
				if(Master.RequiredConditions != null && Master.RequiredConditions.Any())
				{
					if (Master.RequiredConditions.Length == 1)
					{
						var c = Master.RequiredConditions[0];
						if (c.AndConditions.Any())
						{
							yield return RequirementCompositeAbilityNode.And(c, Parent);
						}
					}
					else
						yield return RequirementCompositeAbilityNode.Or(Master.RequiredConditions, Parent);
				}
			}
			
			if (Info.IsMaxGrade) 
				yield break;

			// Indexing by the current grade gives the entry for the next grade. At grade 0 this
			// reads Grades[0], which is the cost of learning grade 1.
			var grade = Master.Grades[Grade];
			if (grade.RequiredResources != null)
			{
				foreach (var r in grade.RequiredResources)
					yield return new RequirementResource(r);
			}

			if (grade.RequiredConsumables != null)
			{
				foreach (var c in grade.RequiredConsumables)
					yield return new RequirementConsumable(c);
			}
		}

		/// <summary>
		/// The base time is divided by the ratio that GainToRatio returns, then rounded. For
		/// example, 600 s with a ratio of 1.5 gives 400 s.
		/// </summary>
		int RequiredSeconds
		{
			get
			{
				var sec = (int)Math.Round(
					(double)OriginalRequiredSeconds / Parent.ResearchSpeedBoostedGain.GainToRatio());
				return sec;
			}
		}

		int OriginalRequiredSeconds
		{
			get
			{
				if (Info.IsMaxGrade) return 0;
				var grade = Master.Grades[Grade];
				return grade.RequiredSeconds ?? 0;
				
			}
		}
	}
}
