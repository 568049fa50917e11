using System;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Carries only the id of the set the menu acts on; the id is fixed at construction.
    /// </summary>
    public class ValiantEquipmentSuiteMenuDialogModel
    {
        public ValiantEquipmentSuiteMenuDialogModel(int suiteId)
        {
            SuiteId = suiteId;
        }

        public int SuiteId { get; private set; }
    }
}
