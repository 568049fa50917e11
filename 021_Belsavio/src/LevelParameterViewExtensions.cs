/*
 * Shows a level's experience on a slider and a label: the remaining experience while a next level
 * exists, otherwise a max label with a full slider.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using UniRx;
using UnityEngine.UI;

namespace Belsavio
{
    public static class LevelParameterViewExtensions
    {
        public static void UpdateValue(this Slider slider, ILevelParameter level)
        {
            slider.value = level.GetExpProgress();
        }

        public static void SetLevelParameter(this ILevelParameter level,Slider slider, Text text)
        {
            // A NextExp with no value means the top level, so the slider is pinned to maxValue
            // instead of reading progress.
            if (level.NextExp.HasValue)
            {
                text.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_Common.MoreFormat, level.GetExpToNext().ToSeparateString());
                slider.UpdateValue(level);
            }
            else
            {
                text.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Max;
                slider.value = slider.maxValue;
            }
        }
    }
}
