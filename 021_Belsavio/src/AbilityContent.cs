/*
 * Unity view for one ability row: icon, label, value text and an optional striped background.
 * StartInternal calls OnStart, which subscribes to data-context replacement and to model property
 * changes, then applies any model that is already set. Name, FormattedValue, Code and Index each
 * have a setter that writes one control. The other property names are matched but ignored.
 */
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using WelneLio;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using System;



namespace Belsavio
{
    [DataContextType(typeof(AbilityContentModel))]
    public class AbilityContent
         : CommonView
         , IComposite
         , IDataContextType
         , IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private Text _labelText;

        [SerializeField]
        private Text _valueText;

        [SerializeField]
        private Image _backgroundImage;


        Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityContentModel); }
        }

        public new AbilityContentModel ViewModel
        {
            get { return (AbilityContentModel)DataContext; }
        }


        /// <summary> 初期化 </summary>
        private void OnStart()
        {
            // ViewModel に対する変更があった時に呼ばれます
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                // Code selects the icon; the null branch passes the default ParameterCode.
                SetCode(ViewModel == null ? default(Belsavio.DataModels.ParameterCode) : ViewModel.Code);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            });

            // ViewModel の変化通知を受け取りたい時はこちらを使用
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name":
                        // ビューモデルの値が変わった時の処理
                        SetName(ViewModel?.Name);
                        break;
                    // RawValue, IconVariation, IsNegative and IsAbilityGroupMaster changes are
                    // matched but cause no update.
                    case "RawValue":
                        break;
                    case "FormattedValue":
                        // ビューモデルの値が変わった時の処理
                        SetFormattedValue(ViewModel?.FormattedValue);
                        break;
                    case "Code":
                        // ビューモデルの値が変わった時の処理
                        SetCode(ViewModel == null ? default(Belsavio.DataModels.ParameterCode) : ViewModel.Code);
                        break;
                    case "IconVariation":
                        break;
                    case "IsNegative":
                        break;
                    case "IsAbilityGroupMaster":
                        break;
                    case "Index":
                        // ビューモデルの値が変わった時の処理
                        SetIndex(ViewModel == null ? 0 : ViewModel.Index);
                        break;
                }
            });

            // 既存の ViewModel がある場合の処理
            if (ViewModel != null)
            {
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                SetCode(ViewModel == null ? default(Belsavio.DataModels.ParameterCode) : ViewModel.Code);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            }
        }

        protected override void StartInternal()
        {
            this.OnStart();
        }

        private void SetCode(ParameterCode value)
        {
            // The icon load is started and not awaited, so SetCode returns before the sprite
            // arrives; each Code change starts another load.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value).FireAndForget();
        }

        private void SetName(string value)
        {
            _labelText.text = value;
        }

        private void SetFormattedValue(string value)
        {
            _valueText.text = value;
        }

        private void SetIndex(int value)
        {
            // Rows without a background image skip striping entirely.
            if (_backgroundImage == null)
            {
                return;
            }

            // Only the RGB of EvenIndexColor is kept, because its alpha is replaced below.
            var color = ViewModel.EvenIndexColor.ToUnityColor();
            // Index 0 gets alpha 0.5 and index 1 gets alpha 0 (fully transparent), so even rows
            // are tinted and odd rows are not.
            color.a = value % 2 == 0 ? 0.5f : 0;
            _backgroundImage.color = color;
        }
    }
}
