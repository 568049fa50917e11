/*
 * Shows one row of field-boss achievement data in the gallery: level, victory-bonus count, attack
 * count, and a background whose alpha alternates with the row index. Values are pushed when a data
 * context is set, or when one is already present at start. There is no property-change
 * subscription, so later changes on the model appear only after the context is set again.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.Dialog;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryDetailFieldBossAchievementContentModel))]
    public class GalleryDetailFieldBossAchievementContent: CommonView, IComposite, IDataContextType, IDialogUser
    {
        #region Fields

        [SerializeField]
        private Image _backgroundImage;
        [SerializeField]
        private Text _levelText;
        [SerializeField]
        private Text _victoryCountText;
        [SerializeField]
        private Text _attackCountText;
        [SerializeField]
        private CommonButton _rewardButton;

        #endregion

        #region IDataContextType
        
        System.Type IDataContextType.DataContextType => typeof(GalleryDetailFieldBossAchievementContentModel);

        public GalleryDetailFieldBossAchievementContentModel ViewModel => (GalleryDetailFieldBossAchievementContentModel)DataContext;
        #endregion IDataContextType

        #region BindableBase

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    // The ?? 0 fallbacks only convert the nullable results to the setters' types,
                    // since the model was checked non-null above.
                    SetLevel(ViewModel?.Level ?? 0);
                    SetVictoryBonusCount(ViewModel?.VictoryBonusCount);
                    SetAttackCount(ViewModel?.AttackCount ?? 0);
                    SetIndex(ViewModel?.Index ?? 0);
                });
            
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetLevel(ViewModel?.Level ?? 0);
                SetVictoryBonusCount(ViewModel?.VictoryBonusCount);
                SetAttackCount(ViewModel?.AttackCount ?? 0);
                SetIndex(ViewModel?.Index ?? 0);
            }
        }
        
        #endregion

        #region CommonView

        protected override void StartInternal()
        {
            OnStart();
        }
        #endregion

        #region Setter

        private void SetBindingThis(GalleryDetailFieldBossAchievementContentModel value)
        {
            this.DataContextDisposables.Add(_rewardButton.Click
                .Subscribe(_ =>
                {
                }));
        }

        private void SetLevel(int value)
        {
            _levelText.text = value.ToString();
        }

        private void SetVictoryBonusCount(long? value)
        {
            // A null count shows "-" rather than a number, which keeps it distinct from a real 0.
            _victoryCountText.text = value.HasValue ? value.Value.ToSeparateString() : "-";
        }

        private void SetAttackCount(long value)
        {
            _attackCountText.text = value.ToSeparateString();
        }

        /// <summary>
        /// Rows are striped by index: index 0 or 2 gives alpha 0.5, and index 1 or 3 gives 0. The
        /// other colour channels are kept, and the method does nothing when no background image is
        /// assigned.
        /// </summary>
        private void SetIndex(int value)
        {
            if (_backgroundImage == null) return;
            var color = _backgroundImage.color;
            color.a = value % 2 == 0 ? 0.5f: 0f;
            _backgroundImage.color = color;
        }
        #endregion
    }
}
