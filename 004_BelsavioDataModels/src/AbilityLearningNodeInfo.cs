/*
 * View model for one node of an ability tree. It holds the node master, the tree id and the
 * learner, and keeps the current grade in an observable holder that only Update changes.
 * Academy-grade checks and remaining points are worked out from the learner on each read. A master
 * with no RequiredGrade counts as 0, so such a node passes even when the learner has no building
 * and its academy grade is 0.
 */
using UniRx;

using GeneratedCommon.Data;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AbilityLearningNodeInfo : BindableBase
    {
        /// <summary>
        /// The academy-grade and skill-point properties ask this learner on every read, so nothing
        /// here is cached.
        /// </summary>
        IAbilityLearner _learner;

        public AbilityNodeMaster Master { get; }
        public int NodeId => Master.Id;
        public int TreeId { get; }

        public int ImageId => Master.ImageId;

        /// <summary>現在能力レベル</summary>
        ItemHolder<int> _grade = new ItemHolder<int>(true);

        internal AbilityLearningNodeInfo(int treeId, AbilityNodeMaster master, IAbilityLearner learner)
        {
            TreeId = treeId;
            Master = master;
            _learner = learner;
        }

        public INotifyItemChangedItem<int> Grade => _grade;

        /// <summary>
        /// The owning repository calls this with 0 to reset every node when its learnings are
        /// cleared.
        /// </summary>
        internal void Update(int grade)
        {
            _grade.Update(grade);
        }

        /// <summary>現在のアカデミーレベル</summary>
        public int AcademyGrade => _learner.GetBuildingGrade();

        /// <summary>残りのスキルポイント</summary>
        public INotifyItemChangedItem<ValiantAvailablePoint> AvailablePoint => _learner.GetAvailablePoint(TreeId);

        /// <summary>必要になるアカデミーレベル</summary>
        public int RequiredAcademyGrade => Master.RequiredGrade ?? 0;

        /// <summary>アカデミーレベルが足りているか</summary>
        public bool IsEnoughAcademyGrade => RequiredAcademyGrade <= AcademyGrade;

        /// <summary>最大のランクを返す （ Length プロパティを返しているだけ）</summary>
        public int MaxGrade => Master.Grades.Length;

        /// <summary>
        /// True once the grade equals the number of grade entries, so with three entries a node is
        /// maxed at grade 3.
        /// </summary>
        public bool IsMaxGrade => Grade.Item == MaxGrade;
    }
}
