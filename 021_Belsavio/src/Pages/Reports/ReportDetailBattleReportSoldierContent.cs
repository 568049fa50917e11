/*
 * Draws one labeled number row of a battle report soldier list, with the value in red or black and
 * a background shaded by row index. Binding runs on each data context replacement, and once at
 * start if a view model is present. A null context leaves the row as it was.
 */
using System;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailBattleReportSoldierContentModel))]
    public class ReportDetailBattleReportSoldierContent : CommonView, IDataContextType
    {
        [SerializeField] Text _labelText;
        [SerializeField] Text _valueText;
        [SerializeField] Image _backgroundImage;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportDetailBattleReportSoldierContentModel); }
        }

        public ReportDetailBattleReportSoldierContentModel ViewModel
        {
            get { return (ReportDetailBattleReportSoldierContentModel)this.DataContext; }
        }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;

                this.SetBindingThis(this.ViewModel);
                this.SetLabel(this.ViewModel == null ? default(string) : this.ViewModel.Label);
                this.SetIndex(this.ViewModel == null ? default(int) : this.ViewModel.Index);
            });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetLabel(this.ViewModel == null ? default(string) : this.ViewModel.Label);
                this.SetIndex(this.ViewModel == null ? default(int) : this.ViewModel.Index);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        void SetBindingThis(ReportDetailBattleReportSoldierContentModel value)
        {
            // A missing value prints ??? in black; only a known value flagged negative turns red.
            // For example, 1200 with IsNevative true is red, while null with IsNevative true shows
            // ??? in black.
            this._valueText.text = value.Value.HasValue ? 
                value.Value.Value.ToSeparateString() : 
                "???";
            this._valueText.color = value.Value.HasValue && value.IsNevative ?
                ColorConstants.Red : 
                ColorConstants.Black;
        }
        void SetLabel(string value)
        {
            this._labelText.text = value;
        }

        void SetIndex(int value) {
            var color = this._backgroundImage.color;
            // Even indices get a half-transparent background and odd indices a fully transparent
            // one, so rows 0, 2 and 4 are shaded.
            color.a = value % 2 == 0 ? 0.5f : 0f;
            this._backgroundImage.color = color;
        }
    }
}
