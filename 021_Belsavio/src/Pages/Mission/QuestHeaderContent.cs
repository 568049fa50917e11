/*
 * Renders the quest list header with a localized title. It accepts a QuestSelectionContentModel as
 * its data context but reads no values from it.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.Common;

namespace Belsavio.Pages.Mission
{
    /// <summary>クエストヘッダ</summary>
    [DataContextType(typeof(QuestSelectionContentModel))]
    public class QuestHeaderContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _titleText;

        Type IDataContextType.DataContextType { get { return typeof(QuestSelectionContentModel); } }

        public QuestSelectionContentModel ViewModel
        {
            get
            {
                return (QuestSelectionContentModel)DataContext;
            }
        }

        /// <summary>
        /// OnStart has the same subscribe-then-check shape as the other views but acts on nothing.
        /// Data context changes and property notifications leave this header unchanged.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
            })
            ;
            SourcePropertyChangedEvent
                .Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    default:
                        break;
                }
            })
            ;
            if (ViewModel != null)
            {
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // The title is the only text this header writes. It is set before OnStart.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Quest;
            OnStart();
        }
    }
}
