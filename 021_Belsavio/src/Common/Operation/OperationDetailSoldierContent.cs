/*
 * Displays one soldier row of the operation detail list by binding an
 * OperationDetailSoldierContentModel. It shows the soldier's type and tier icons, name and
 * separated quantity, and shades the row background by its index. SetData pushes both values when
 * the data context is assigned. SourcePropertyChanged re-pushes only the property named in a
 * change notification.
 */
using System;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Operation
{
    [DataContextType(typeof(OperationDetailSoldierContentModel))]
    public class OperationDetailSoldierContent : CommonView, IAssetConsumer
    {
        [SerializeField]
        private Image _typeIconImage;
        [SerializeField]
        private Image _tierIconImage;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _quantityText;
        [SerializeField]
        private Image _backgroundImage;

        [BindingProperty("Soldier")]
        public Soldier Soldier
        {
            // Dereferences value.SoldierMaster, so the soldier and its master must be non-null.
            // The icons load asynchronously through this view's asset manager, while both texts
            // are set at once.
            set
            {
                _typeIconImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value.SoldierMaster.Type);
                _tierIconImage.SetSoldierTierIconAsync(this.GetAssetManager(), value.SoldierMaster.Tier);
                _nameText.text = value.Name;
                _quantityText.text = value.Quantity.ToSeparateString();
            }
        }
        [BindingProperty("Index")]
        public int Index
        {
            // Alternates row shading by index: 0 gives alpha 0.5, 1 gives 0 and 2 gives 0.5 again.
            // The color's RGB is kept and only its alpha changes.
            set
            {
                var c = _backgroundImage.color;
                c.a = value % 2 == 0 ? 0.5f : 0.0f;
                _backgroundImage.color = c;
            }
        }

        public OperationDetailSoldierContentModel ViewModel => (OperationDetailSoldierContentModel)DataContext;

        #region CommonView Member

        /// <summary>
        /// Called when [set data].
        /// </summary>
        /// <param name="source">The source.</param>
        protected override void SetData(object source)
        {
            // A null source is ignored silently, while a non-null source of another type throws,
            // so only the expected model reaches the typed overload.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as OperationDetailSoldierContentModel;

            if (data == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.Operation.OperationDetailSoldierContentModel");
            }

            // The base implementation runs before the typed overload pushes Soldier and Index to
            // the controls.
            base.SetData(source);
            SetData(data);
        }

        private void SetData(OperationDetailSoldierContentModel data)
        {
            this.Soldier = data.Soldier;
            this.Index = data.Index;
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = DataContext as OperationDetailSoldierContentModel;

            if (data == null)
            {
                return;
            }
        }

        /// <summary>
        /// Sources the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as OperationDetailSoldierContentModel;

            if (data == null)
            {
                return;
            }

            // Each name is checked on its own, and names other than Soldier and Index leave the
            // row unchanged.
            if (e.PropertyName == "Soldier")
            {
                this.Soldier = data.Soldier;
            }
            if (e.PropertyName == "Index")
            {
                this.Index = data.Index;
            }

        }

        #endregion
    }
}
