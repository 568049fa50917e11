/*
 * Turns a sequence of ability displays into one text block for the acquisition dialog, computed
 * once in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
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
    public class ValiantFriendshipPointStoryAcquisitionAbilityDialogModel
    {
        public ValiantFriendshipPointStoryAcquisitionAbilityDialogModel(IEnumerable<AbilityDisplay> abilities)
        {
            // Each ability gives its Format() text, a space and its FormattedValue, and the lines
            // are joined with CRLF. For example, two abilities yield "first line\r\nsecond line",
            // and an empty sequence yields an empty string.
            AbilitiesText = string.Join(
                "\r\n",
                abilities.Select(ability => $"{ability.Format()} {ability.FormattedValue}").ToArray());
        }

        /// <summary>
        /// Set only in the constructor, and it raises no change notification.
        /// </summary>
        public string AbilitiesText { get; private set; }
    }
}
