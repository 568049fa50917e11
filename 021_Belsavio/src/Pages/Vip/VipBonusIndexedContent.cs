/*
 * Shows one row of a bonus list: an optional parameter icon, a label, a value text, and a
 * background whose transparency alternates with the row index. The view reads its
 * VipBonusIndexedContentModel from DataContext. At start it subscribes to data-context replacement
 * and to per-property change notifications, then applies the current values once, so every path
 * runs through the same four setters. When there is no model, the widgets keep whatever they
 * already show.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using WelneLio;
using WelneLio.UI.Controls;

using GeneratedCommon.Tasks;

using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipBonusIndexedContentModel))]
    public class VipBonusIndexedContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        GameObject _iconGroup;

        [SerializeField]
        Image _iconImage;

        [SerializeField]
        Text _labelText;

        [SerializeField]
        Text _valueText;

        [SerializeField]
        Image _backgroundImage;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipBonusIndexedContentModel); }
        }

        public VipBonusIndexedContentModel ViewModel
        {
            // Explicit cast: a null DataContext yields null, while a DataContext of any other type
            // throws InvalidCastException.
            get { return (VipBonusIndexedContentModel)DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    SetCode(ViewModel?.Code);
                    SetBonusLabel(ViewModel?.BonusLabel);
                    SetBonusValue(ViewModel?.BonusValue);
                    SetIndex(ViewModel?.Index ?? default(int));
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only the four named properties are handled; notifications for any other
                    // property name are ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(VipBonusIndexedContentModel.Code): SetCode(ViewModel?.Code); break;
                        case nameof(VipBonusIndexedContentModel.BonusLabel): SetBonusLabel(ViewModel?.BonusLabel); break;
                        case nameof(VipBonusIndexedContentModel.BonusValue): SetBonusValue(ViewModel?.BonusValue); break;
                        case nameof(VipBonusIndexedContentModel.Index): SetIndex(ViewModel?.Index ?? default(int)); break;
                    }
                });

            // 初期値の反映    
            if (ViewModel == null) return;

            SetCode(ViewModel?.Code);
            SetBonusLabel(ViewModel?.BonusLabel);
            SetBonusValue(ViewModel?.BonusValue);
            SetIndex(ViewModel?.Index ?? default(int));
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        void SetCode(ParameterCode? value)
        {
            // A null code hides the whole icon group. Otherwise the group is shown and the icon
            // sprite is loaded asynchronously without waiting for the load to finish.
            if (value != null)
            {
                _iconGroup.SetActive(true);
                _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value.Value)
                    .FireAndForget();
            }
            else
            {
                _iconGroup.SetActive(false);
                _iconImage.gameObject.SetActive(false);
            }
        }

        void SetBonusLabel(string value)
        {
            _labelText.text = value;
        }

        void SetBonusValue(string value)
        {
            _valueText.text = value;
        }

        void SetIndex(int value)
        {
            var c = _backgroundImage.color;
            // Alpha 0.5 on even indices and 0 on odd ones stripes the rows: index 0 gives 0.5, 1
            // gives 0, and 2 gives 0.5. In C#, a negative odd index such as -1 leaves remainder
            // -1, so it also gets 0.
            c.a = value % 2 == 0 ? 0.5f : 0.0f;
            _backgroundImage.color = c;
        }
    }
}
