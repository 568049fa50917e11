/*
 * Dialog announcing that a friendship point story has been unlocked. StartAsync creates a white,
 * empty text component at run time. SetData checks that the source is a story outline, lets the
 * base store it, then writes the story title into the localized unlocked-format string. No
 * property change is mapped, so the text is written only when data is set.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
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
    [DataContextType(typeof(ValiantFriendshipPointStoryOutline))]
    public class ValiantFriendshipPointStoryReleaseDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Assigned by the success callback of CreateText in StartAsync, not serialized.
        /// </summary>
        private Text _storyNameText = default!;

        Type IDataContextType.DataContextType { get { return typeof(ValiantFriendshipPointStoryOutline); } }

        protected override Task StartAsync(CancellationToken ct)
        {
            return gameObject.CreateText(string.Empty).OnSuccess(r =>
            {
                _storyNameText = r;
                _storyNameText.color = UnityEngine.Color.white;
            });
        }

        private void OnDataInitialized(ValiantFriendshipPointStoryOutline data)
        {
            // The title fills the format's placeholder; with a format containing {0} and a title
            // T, the text reads with T in place of {0}.
            _storyNameText.text = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryReleaseDialog.HasBeenUnlockedFormat,
                data.Title);
        }

        public ValiantFriendshipPointStoryOutline? ViewModel { get { return (ValiantFriendshipPointStoryOutline?)DataContext; } }

        protected override void SetData(object source)
        {
            // A destroyed Unity object compares equal to null, so data set after destruction is
            // dropped.
            if (source == null || this == null)
                return;

            var data = source as ValiantFriendshipPointStoryOutline;
            // Any other source type throws before the base stores it.
            if (data == null) throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.DataModels.ValiantFriendshipPointStoryOutline");
            base.SetData(source);

            SetData(data);
        }

        private void SetData(ValiantFriendshipPointStoryOutline data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var dc = DataContext as ValiantFriendshipPointStoryOutline;
            if (dc == null) return;
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var dc = DataContext as ValiantFriendshipPointStoryOutline;
            // No outline property is mapped, so changes on the outline leave the text as it was.
            if (dc == null) return;
        }
    }
}
