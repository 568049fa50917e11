/*
 * Holds one ability node's state for binding: its master data, its tree id, and a change-notifying
 * current grade. Academy grade and available points are read live through the learner. The grade
 * changes only through Update, which the repository calls, for example to reset nodes to 0.
 */
using GeneratedCommon.Data;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AbilityLearningNodeInfo : BindableBase
    {
        private IAbilityLearner _learner;

        public AbilityNodeMaster Master { get; }

        public int NodeId => Master.Id;

        public int TreeId { get; }

        public int ImageId => Master.ImageId;

        /// <summary>
        /// Starts at the default int, 0, which means not learned until Update sets a grade.
        /// </summary>
        private ItemHolder<int> _grade = new ItemHolder<int>(true);

        internal AbilityLearningNodeInfo(int treeId, AbilityNodeMaster master, IAbilityLearner learner)
        {
            TreeId = treeId;
            Master = master;
            _learner = learner;
        }

        /// <summary>
        /// Exposes the holder through a read-only notification interface, so outside code observes
        /// grade changes but cannot write them.
        /// </summary>
        public INotifyItemChangedItem<int> Grade => _grade;

        internal void Update(int grade)
        {
            _grade.Update(grade);
        }

        /// <summary>
        /// アカデミーの等級を求める
        /// </summary>
        public int AcademyGrade => _learner.GetBuildingGrade();

        /// <summary>
        /// 利用可能技能ポイント
        /// </summary>
        public INotifyItemChangedItem<ValiantAvailablePoint> AvailablePoint => _learner.GetAvailablePoint(TreeId);

        /// <summary>
        /// アカデミーが必要とする等級
        /// </summary>
        public int RequiredAcademyGrade => Master.RequiredGrade ?? 0;

        /// <summary>
        /// 必要なアカデミー等級を満たしている
        /// </summary>
        public bool IsEnoughAcademyGrade => RequiredAcademyGrade <= AcademyGrade;

        /// <summary>
        /// 技能グレードの最大値
        /// </summary>
        public int MaxGrade => Master.Grades.Length;

        /// <summary>
        /// 技能グレードの最大値まで習得している
        /// </summary>
        public bool IsMaxGrade => Grade.Item == MaxGrade;
    }
}
