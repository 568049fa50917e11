/*
 * Captures a node's current grade and its max grade as an immutable pair. IsMax is true only when
 * the two are equal, so a current grade above max also gives false.
 */
using System;
using WelneLio;
using UnityEngine;
using System.Reactive.Linq;
using UnityEngine.UI;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Pages;
using Belsavio.ResourceModel;
using System.Reactive.Subjects;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Object = UnityEngine.Object;
using GeneratedCommon;
using GeneratedCommon.Tasks;

namespace Belsavio
{
    public struct GradeInfo
    {
        public GradeInfo(AbilityLearningNodeInfo info)
        {
            Current = info.Grade.Item;
            Max = info.MaxGrade;
        }

        public readonly int Current;
        public readonly int Max;

        public bool IsMax { get { return Current == Max; } }
    }
}
