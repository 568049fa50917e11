/*
 * Dialog showing a block of ability text built by its model. The text component is created at run
 * time during StartAsync, white and initially empty, rather than serialized. SetData checks and
 * stores the model, then copies AbilitiesText into the text. SourcePropertyChanged copies it again
 * when the model reports an AbilitiesText change.
 */
#nullable enable
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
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
    [DataContextType(typeof(ValiantFriendshipPointStoryAcquisitionAbilityDialogModel))]
    public class ValiantFriendshipPointStoryAcquisitionAbilityDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Assigned by the success callback of CreateText in StartIterator; the AbilitiesText
        /// setter writes to it.
        /// </summary>
        private Text _textAbilities = default!;

        Type IDataContextType.DataContextType { get { return typeof(ValiantFriendshipPointStoryAcquisitionAbilityDialogModel); } }

        protected override Task StartAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(StartIterator(ct));
        }

        private IEnumerator StartIterator(CancellationToken ct)
        {
            yield return gameObject.CreateText(string.Empty).OnSuccess(r =>
            {
                _textAbilities = r;
                _textAbilities.color = Color.white;
            });
        }

        /// <summary>
        /// Write-only; it exists for binding and pushes the value straight into the text component.
        /// </summary>
        [BindingProperty("AbilitiesText")]
        public string AbilitiesText { set{ _textAbilities.text = value; } }


        public ValiantFriendshipPointStoryAcquisitionAbilityDialogModel? ViewModel { get { return (ValiantFriendshipPointStoryAcquisitionAbilityDialogModel?)DataContext; } }

        protected override void SetData(object source)
        {
            // A destroyed Unity object compares equal to null, so this check also drops data set
            // after the dialog is destroyed.
            if (source == null || this == null)
                return;

            var data = source as ValiantFriendshipPointStoryAcquisitionAbilityDialogModel;
            // A source of any other type throws before the base stores it, so this path never
            // leaves a wrongly typed data context.
            if (data == null) throw new InvalidCastException(source.GetType().ToString() + " can't cast ValiantFriendshipPointStoryAcquisitionAbilityDialogModel");
            base.SetData(source);

            // Resolves to the private overload that takes the typed model and applies the bound
            // value.
            SetData(data);
        }

        private void SetData(ValiantFriendshipPointStoryAcquisitionAbilityDialogModel data)
        {
            AbilitiesText = data.AbilitiesText;
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var dc = DataContext as ValiantFriendshipPointStoryAcquisitionAbilityDialogModel;
            if (dc == null) return;
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var dc = DataContext as ValiantFriendshipPointStoryAcquisitionAbilityDialogModel;
            if (dc == null) return;

            // Only AbilitiesText is bound; any other property name is ignored.
            switch (e.PropertyName)
            {
                case "AbilitiesText":
                    AbilitiesText = dc.AbilitiesText;
                    break;
            }
        }
    }
}
