/*
 * Shows one row of a research ability summary: name and rate text, with alternating row
 * backgrounds driven by the item's index. SetData applies the index and then fills name and rate
 * once. Only Index is reapplied when the source reports a change.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Belsavio.Pages.Research {
  [DataContextType(typeof(ResearchSummaryAbilityContentModel))]
  public class ResearchSummaryAbilityContent : CommonView, IDataContextType {
    [SerializeField] private Text _nameText;
    [SerializeField] private Text _rateText;
    [SerializeField] private Image _backgroundImage;

    Type IDataContextType.DataContextType {
      get { return typeof(ResearchSummaryAbilityContentModel); }
    }

    [BindingProperty("Index")]
    public int Index {
      // Only the background alpha changes: even indexes are fully opaque and odd ones transparent.
      // For example, index 2 shows the background and index 3 hides it.
      set {
        float a = (value % 2 == 0 ? 1 : 0);
        Color color = _backgroundImage.color;
        color.a = a;
        _backgroundImage.color = color;
      }
    }

    private void OnDataInitialized(ResearchSummaryAbilityContentModel data) {
      _nameText.text = data.Name;
      Color32 redText = new Color32(209, 56, 31, 255);
      Color32 blackText = new Color32(30, 21, 6, 255);
      // Negative values, as flagged by IsMinus, are drawn in the red colour; zero and positive
      // values use the dark one.
      _rateText.color = data.IsMinus ? redText : blackText;
      _rateText.text = data.Rate;
    }

    public ResearchSummaryAbilityContentModel ViewModel {
      get { return (ResearchSummaryAbilityContentModel)DataContext; }
    }

    protected override void SetData(object source) {
      if (source == null || this == null) {
        return;
      }

      var model = source as ResearchSummaryAbilityContentModel;
      if (model == null) {
        throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Research.ResearchSummaryAbilityContentModel");
      }

      base.SetData(source);
      SetData(model);
    }

    private void SetData(ResearchSummaryAbilityContentModel data) {
      Index = data.Index;
      OnDataInitialized(data);
    }

    protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.SourcePropertyChanged(sender, e);
      var model = DataContext as ResearchSummaryAbilityContentModel;
      if (model == null) {
        return;
      }

      if (e.PropertyName == "Index") {
        Index = model.Index;
      }
    }
  }
}
