/*
 * Captures one AbilityLearningTree's display values once, in the constructor; all setters are
 * private, so showing newer tree data takes a new model.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.Research
{
    public class ResearchContentModel : BindableBase
    {
        public ResearchContentModel(AbilityLearningTree tree, int academyGrade)
        {
            Tree = tree;
            TreeName = Tree.Name;
            Name = "ResearchContent" + Tree.TreeId;
            Count = Tree.GetCompletedNodeCount();
            ImageId = Tree.ImageId;
            RequiredAcademyGrade = Tree.RequiredGrade;
            // A tree is unlocked when its requirement does not exceed the grade: RequiredGrade 3
            // with academy grade 3 gives true, and with grade 2 gives false.
            IsUnlocked = RequiredAcademyGrade <= academyGrade;
        }

        public AbilityLearningTree Tree { get; private set; }

        public string TreeName { get; private set; }
        public string Name { get; private set; }
        public int Count { get; private set; }
        public int ImageId { get; private set; }
        public bool IsUnlocked { get; private set; }
        public int RequiredAcademyGrade { get; private set; }
    }
}
