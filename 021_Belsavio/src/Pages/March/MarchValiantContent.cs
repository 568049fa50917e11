/*
 * Renders one selectable hero row on the march screen: a thumbnail, name, life bar, status text
 * and a join button, all bound to a MarchValiantContentModel. SetData pushes the model's values
 * into the bound properties and then wires the button. SourcePropertyChanged keeps the row in step
 * as the model changes, and the OnPropertyChanged override writes the view's selection back into
 * the model. The button either toggles selection or, for a dead hero, offers a life-recovery
 * dialog instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.March {
  [DataContextType(typeof(MarchValiantContentModel))]
  public class MarchValiantContent : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser {
    [SerializeField] private ContentControl _thumbnailContent;

    [SerializeField] private Text _statusText;
    [SerializeField] private Text _nameText;
    [SerializeField] private Slider _lifeSlider;
    [SerializeField] private Text _lifeText;

    [SerializeField] private CommonButton _selectButton;
    [SerializeField] private Image _selectedImage;

    private bool _isSelected;

    Type IDataContextType.DataContextType {
      get { return typeof(MarchValiantContentModel); }
    }

    protected override void OnInitialized(CancellationToken ct) {
      _selectButton.Label = "参加";
    }

    [BindingProperty("HeroThumbnail")]
    public Views.Hero.HeroThumbnailContentModel HeroThumbnail {
      set { _thumbnailContent.DataContext = value; }
    }

    [BindingProperty("IsSelected")]
    public bool IsSelected {
      get { return _isSelected; }
      set {
        _isSelected = value;
        _selectedImage.gameObject.SetActive(_isSelected);
      }
    }

    [BindingProperty("Availability")]
    public ValiantAvailability Availability {
      // Status text and button state are derived separately. Dead keeps the button interactable so
      // that tapping it can offer life recovery, while LackMaxEnergy shows no status text and also
      // stays selectable.
      set {
        UpdateStatusText(value);
        _selectButton.Interactable = CheckStatus(value);
      }
    }

    private void OnDataInitialized(MarchValiantContentModel data) {
      SetNameAndLife(data);

      // The click handler captures this data instance and is added to the data context's
      // disposables, so it is tied to the current data context rather than to the view's lifetime.
      DataContextDisposables.Add(
          _selectButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(OnSelectButtonIterator(data))));
    }

    private void SetNameAndLife(MarchValiantContentModel data) {
      _nameText.text = data.Name;
      // Fill fraction from two floats; for example, Life 300 and MaxLife 1200 give 0.25. Both
      // numbers are also shown with separators.
      _lifeSlider.value = data.Life / data.MaxLife;
      _lifeText.text = data.Life.ToSeparateString() + "/" + data.MaxLife.ToSeparateString();
    }

    /// <summary>
    /// Returns false only for the five listed states. Every other value, including Dead, None and
    /// LackMaxEnergy, leaves the button interactable.
    /// </summary>
    private bool CheckStatus(ValiantAvailability availability) {
      switch (availability) {
        case ValiantAvailability.OnMarch:
        case ValiantAvailability.Captured:
        case ValiantAvailability.Sealed:
        case ValiantAvailability.LackEnergy:
        case ValiantAvailability.CannotReinforcement:
          return false;
      }

      return true;
    }

    private void UpdateStatusText(ValiantAvailability type) {
      if (type == ValiantAvailability.Available ||
          type == ValiantAvailability.LackMaxEnergy) {
        _statusText.text = string.Empty;
      } else {
        _statusText.text = type.Format();
      }
    }

    private IEnumerator OnSelectButtonIterator(MarchValiantContentModel data) {
      // A dead hero is never toggled. The user is asked whether to recover life, the life dialog
      // opens for this hero's Id only on confirmation, and the coroutine then ends.
      if (data.Availability == ValiantAvailability.Dead) {
        var message = string.Format("{0}は{1}のため参加できません。\nライフを回復しますか？",
                                    data.Name,
                                    ValiantAvailability.Dead.Format());

        var warning = this.GetDialogGroup().ShowWarningMessageAsync(message);

        yield return warning;

        if (warning.Result) {
          yield return this.GetConsumableDialogManager().ShowValiantLifeAsync(data.Id);
        }

        yield break;
      }

      // Flipping the view property and then raising the IsSelected change lets the
      // OnPropertyChanged override below copy the new value into the model.
      IsSelected = !IsSelected;
      OnPropertyChanged("IsSelected");
    }

    public MarchValiantContentModel ViewModel {
      get { return (MarchValiantContentModel)DataContext; }
    }

    protected override void SetData(object source) {
      // Unity's overloaded equality makes this true for a destroyed component, so a late data
      // assignment is ignored; a non-null object of the wrong type throws instead.
      if (source == null || this == null) {
        return;
      }

      var model = source as MarchValiantContentModel;
      if (model == null) {
        throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.March.MarchValiantContentModel");
      }

      base.SetData(source);
      SetData(model);
    }

    /// <summary>
    /// The bound properties are applied from the model first, and only then does OnDataInitialized
    /// fill name and life and subscribe the button.
    /// </summary>
    private void SetData(MarchValiantContentModel data) {
      HeroThumbnail = data.HeroThumbnail;
      IsSelected = data.IsSelected;
      Availability = data.Availability;
      OnDataInitialized(data);
    }

    protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.OnPropertyChanged(sender, e);
      var model = DataContext as MarchValiantContentModel;
      if (model == null) {
        return;
      }

      if (e.PropertyName == "IsSelected") {
        model.IsSelected = IsSelected;
      }
    }

    protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.SourcePropertyChanged(sender, e);
      var model = DataContext as MarchValiantContentModel;
      if (model == null) {
        return;
      }

      if (e.PropertyName == "HeroThumbnail") {
        HeroThumbnail = model.HeroThumbnail;
      }
      if (e.PropertyName == "IsSelected") {
        IsSelected = model.IsSelected;
      }
      if (e.PropertyName == "Availability") {
        Availability = model.Availability;
      }
      // Name, Life and MaxLife share one refresh because the life text and slider need all three
      // together.
      if (e.PropertyName == "Name" || e.PropertyName == "Life" || e.PropertyName == "MaxLife") {
        SetNameAndLife(model);
      }
    }
  }
}
