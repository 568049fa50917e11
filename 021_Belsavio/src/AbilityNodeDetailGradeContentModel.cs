/*
 * Data for one grade row: the grade number, whether it is the current grade, and the abilities
 * taken from the grade master, all fixed at construction. After that, UpdateGrade is the only way
 * the current flag changes.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using System.Linq;

namespace Belsavio
{
    /// <summary>
    /// 能力ノード詳細の等級ごとの表示内容
    /// </summary>
    public class AbilityNodeDetailGradeContentModel
         : DisposeOnDetachingBindableBase
    {
        /// <summary>現在の等級かどうか</summary>
        public bool IsCurrentGrade { get; private set; }

        /// <summary>等級</summary>
        public int Grade { get; private set; }

        /// <summary>能力</summary>
        public AbilityDisplay[] Abilities { get; private set; }

        public AbilityNodeDetailGradeContentModel(AbilityGradeMaster gradeMaster, int grade, bool isCurrentGrade)
        {
            Grade = grade;
            IsCurrentGrade = isCurrentGrade;
            Abilities = gradeMaster.GetAbilities().ToArray();
        }

        public void UpdateGrade(int newGrade)
        {
            // For a row with Grade 3, UpdateGrade(3) sets the flag true and UpdateGrade(4) sets it
            // false. Both notifications fire even when nothing changed, and "Grade" re-applies the
            // same text and stripe.
            IsCurrentGrade = Grade == newGrade;
			OnPropertyChanged("IsCurrentGrade");
            OnPropertyChanged("Grade");
        }
    }
}
