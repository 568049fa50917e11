/*
 * Shows an alliance's profile for editing and connects its change buttons to dialogs and
 * view-model updates. Whenever a non-null data context arrives, the view binds the tag, name,
 * description and language buttons to coroutines for that model and then paints every field. After
 * that, property-change notifications from the source repaint only the field they name. The
 * authority flags decide which change buttons are visible. The symbol, memorial-title and return
 * buttons are not handled here; a caller waits for their first click through the Await methods.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Common;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
namespace Belsavio.Pages.Alliance
{
  [DataContextType(typeof (AllianceProfileEditingPageModel))]
  public partial class AllianceProfileEditingView : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
  {
    [SerializeField]
    private Text _symbolLabelText;
    [SerializeField]
    private Image _symbolImage;
    [SerializeField]
    private CommonButton _symbolChangeButton;
    [SerializeField]
    private Text _memorialTitleLabelText;
    [SerializeField]
    private Image _memorialTitleImage;
    [SerializeField]
    private Text _memorialTitleText;
    [SerializeField]
    private CommonButton _memorialTitleChangeButton;
    [SerializeField]
    private Text _tagLabelText;
    [SerializeField]
    private Text _tagText;
    [SerializeField]
    private CommonButton _tagChangeButton;
    [SerializeField]
    private Text _nameLabelText;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private CommonButton _nameChangeButton;
    [SerializeField]
    private Text _languageLabelText;
    [SerializeField]
    private Text _languageValueText;
    [SerializeField]
    private CommonButton _languageChangeButton;
    [SerializeField]
    private Text _descriptionLabelText;
    [SerializeField]
    private Text _descriptionText;
    [SerializeField]
    private CommonButton _descriptionChangeButton;
    [SerializeField]
    private CommonButton _returnButton;

    Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (AllianceProfileEditingPageModel);
      }
    }

    /// <summary>
    /// A null DataContext gives null here, but a DataContext of any other type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public AllianceProfileEditingPageModel ViewModel
    {
      get
      {
        return (AllianceProfileEditingPageModel) this.DataContext;
      }
    }

    /// <summary>
    /// Sets up two subscriptions, one for replaced data contexts and one for single property
    /// changes, then paints at once if a model is already attached.
    /// </summary>
    private void OnStart()
    {
      ObservableExtensions.Subscribe<object>(this.DataContextChanged, (Action<object>) (dc =>
      {
        // A null context returns early, so the view keeps its last painted values and binds no
        // button handlers.
        if (this.ViewModel == null)
          return;
        // Handlers are bound before painting and capture this particular model, so each new data
        // context gets its own set of click subscriptions.
        this.SetBindingThis(this.ViewModel);
        this.SetAuthorityType(this.ViewModel == null ? default (AllianceAuthorityType) : this.ViewModel.AuthorityType);
        this.SetMemorialTitle(this.ViewModel == null ? (MemorialTitleOutline) null : this.ViewModel.MemorialTitle);
        this.SetSymbolImageId(this.ViewModel == null ? 0 : this.ViewModel.SymbolImageId);
        this.SetTag(this.ViewModel == null ? null : this.ViewModel.Tag);
        this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
        this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
        this.SetLanguageLabel(this.ViewModel == null ? null : this.ViewModel.LanguageLabel);
      }));
      ObservableExtensions.Subscribe<WelneLio.UI.Controls.BindingTarget.EventPattern<PropertyChangedEventArgs>>(this.SourcePropertyChangedEvent, (Action<WelneLio.UI.Controls.BindingTarget.EventPattern<PropertyChangedEventArgs>>) (value =>
      {
        // Only the named field is repainted; property names not listed here do nothing.
        switch (value.EventArgs.PropertyName)
        {
          case "AuthorityType":
            this.SetAuthorityType(this.ViewModel == null ? default (AllianceAuthorityType) : this.ViewModel.AuthorityType);
            break;
          case "MemorialTitle":
            this.SetMemorialTitle(this.ViewModel == null ? (MemorialTitleOutline) null : this.ViewModel.MemorialTitle);
            break;
          case "SymbolImageId":
            this.SetSymbolImageId(this.ViewModel == null ? 0 : this.ViewModel.SymbolImageId);
            break;
          case "Tag":
            this.SetTag(this.ViewModel == null ? null : this.ViewModel.Tag);
            break;
          case "Name":
            this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
            break;
          case "Description":
            this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
            break;
          case "LanguageLabel":
            this.SetLanguageLabel(this.ViewModel == null ? null : this.ViewModel.LanguageLabel);
            break;
          // Nothing is painted for a language-code change because the visible text comes from
          // LanguageLabel; the language dialog reads the model's LanguageCode again on each click.
          case "LanguageCode":
            break;
        }
      }));
      // Covers a model that was already attached when OnStart runs, so the fields are filled
      // without waiting for a context change.
      if (this.ViewModel == null)
        return;
      this.SetBindingThis(this.ViewModel);
      this.SetAuthorityType(this.ViewModel == null ? default (AllianceAuthorityType) : this.ViewModel.AuthorityType);
      this.SetMemorialTitle(this.ViewModel == null ? (MemorialTitleOutline) null : this.ViewModel.MemorialTitle);
      this.SetSymbolImageId(this.ViewModel == null ? 0 : this.ViewModel.SymbolImageId);
      this.SetTag(this.ViewModel == null ? null : this.ViewModel.Tag);
      this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
      this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
      this.SetLanguageLabel(this.ViewModel == null ? null : this.ViewModel.LanguageLabel);
    }

    /// <summary>
    /// OnStart runs first, then the fixed captions are set; they come only from localization terms
    /// and do not depend on the model.
    /// </summary>
    protected override void OnInitialized(CancellationToken ct)
    {
      this.OnStart();
      this._symbolLabelText.text = ScriptLocalization.TermDefinition.Symbol;
      this._memorialTitleLabelText.text = ScriptLocalization.TermDefinition_Common.MemorialTitle;
      this._tagLabelText.text = ScriptLocalization.TermDefinition.AllianceAbbreviatedName;
      this._nameLabelText.text = ScriptLocalization.TermDefinition.AllianceFullName;
      this._descriptionLabelText.text = ScriptLocalization.TermDefinition.AllianceDescription;
      this._languageLabelText.text = ScriptLocalization.TermDefinition.AllianceLanguage;
      this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
    }

    /// <summary>
    /// Each handler starts its coroutine fire-and-forget, so the click stream does not wait for it.
    /// For example, a tag-button click runs UpdateTagIterator with the model captured at bind time.
    /// The subscriptions go into DataContextDisposables rather than being held here.
    /// </summary>
    private void SetBindingThis(AllianceProfileEditingPageModel value)
    {
      this.DataContextDisposables.Add((IDisposable) ObservableExtensions.Subscribe<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._tagChangeButton.Click, (Action<WelneLio.UI.Controls.ViewEventPattern>) (_ =>
      TaskApplicationExtensions.FireAndForget(TaskHelper.StartCoroutine(this.UpdateTagIterator(value), (GameObject) null))
      )));
      this.DataContextDisposables.Add((IDisposable) ObservableExtensions.Subscribe<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._nameChangeButton.Click, (Action<WelneLio.UI.Controls.ViewEventPattern>) (_ =>
      TaskApplicationExtensions.FireAndForget(TaskHelper.StartCoroutine(this.UpdateNameIterator(value), (GameObject) null))
      )));
      this.DataContextDisposables.Add((IDisposable) ObservableExtensions.Subscribe<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._descriptionChangeButton.Click, (Action<WelneLio.UI.Controls.ViewEventPattern>) (_ =>
      TaskApplicationExtensions.FireAndForget(TaskHelper.StartCoroutine(this.UpdateDescriptionIterator(value), (GameObject) null))
      )));
      this.DataContextDisposables.Add((IDisposable) ObservableExtensions.Subscribe<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._languageChangeButton.Click, (Action<WelneLio.UI.Controls.ViewEventPattern>) (_ =>
      TaskApplicationExtensions.FireAndForget(TaskHelper.StartCoroutine(this.UpdateLanguageIterator(value), (GameObject) null))
      )));
    }

    /// <summary>
    /// Visibility follows the HasFlag result for each button. Tag and name both depend on Rename,
    /// so for any authority value they are shown together or hidden together. Hiding uses the
    /// GameObject, so a hidden button also takes no clicks.
    /// </summary>
    private void SetAuthorityType(AllianceAuthorityType value)
    {
      this._symbolChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.UpdateAllianceIcon));
      this._memorialTitleChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.ChangeMemorialTitle));
      this._tagChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.Rename));
      this._nameChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.Rename));
      this._descriptionChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.EditDescription));
      this._languageChangeButton.gameObject.SetActive(Belsavio.DataModels.AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.ChangeLanguageCode));
    }

    private void SetMemorialTitle(MemorialTitleOutline value)
    {
      // A null title hides the icon. Otherwise the icon loads asynchronously, and the load is
      // cancelled through CancelOnUnsubscribed rather than on destroy.
      if (value == null)
        this._memorialTitleImage.gameObject.SetActive(false);
      else
        ImageExtensions.SetMemorialTitleIconAsync(this._memorialTitleImage, Belsavio.ResourceModel.AssetConsumerExtensions.GetAssetManager((IAssetConsumer) this), value, this.CancelOnUnsubscribed);
      // Without a title, the text falls back to the localized "no title" term instead of staying
      // blank.
      this._memorialTitleText.text = value == null ? ScriptLocalization.TermDefinition.NoTitle : value.Name;
    }

    private void SetSymbolImageId(int value)
    {
      // The symbol loads even for id 0, the value passed when no model is present. Its load is
      // tied to CancelOnDestroy, unlike the memorial-title icon.
      ImageExtensions.SetAllianceSymbolAsync(this._symbolImage, Belsavio.ResourceModel.AssetConsumerExtensions.GetAssetManager((IAssetConsumer) this), value, this.CancelOnDestroy);
    }

    private void SetTag(string value)
    {
      // Only the tag passes through FormatAllianceTag; the name and description are shown exactly
      // as the model holds them.
      this._tagText.text = TermExtensions.FormatAllianceTag(value);
    }

    private void SetName(string value)
    {
      this._nameText.text = value;
    }

    private void SetDescription(string value)
    {
      this._descriptionText.text = value;
    }

    private void SetLanguageLabel(string value)
    {
      this._languageValueText.text = value;
    }

    /// <summary>
    /// Assigns the cancel sound to the return button before waiting, then completes on the button's
    /// first click or when ct is cancelled.
    /// </summary>
    internal Task AwaitReturn(CancellationToken ct)
    {
      this._returnButton.Sound = SoundEffectNames.Cancel;
      return (Task) TaskRxInterop.ToFirstTask<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._returnButton.Click, ct, false);
    }

    /// <summary>
    /// Completes on the first click of the symbol button. While SetAuthorityType keeps that button
    /// hidden, no user click reaches it, and only ct can end the wait.
    /// </summary>
    internal Task AwaitUpdateAllianceIcon(CancellationToken ct)
    {
      return (Task) TaskRxInterop.ToFirstTask<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._symbolChangeButton.Click, ct, false);
    }

    /// <summary>
    /// Works like AwaitUpdateAllianceIcon but for the memorial-title button, which is shown only
    /// with ChangeMemorialTitle authority.
    /// </summary>
    internal Task AwaitMemorialTitleChange(CancellationToken ct)
    {
      return (Task) TaskRxInterop.ToFirstTask<WelneLio.UI.Controls.ViewEventPattern>((IObservable<WelneLio.UI.Controls.ViewEventPattern>) this._memorialTitleChangeButton.Click, ct, false);
    }

    /// <summary>
    /// Each update asks for the new value and sends it only when one was entered; an empty or
    /// cancelled input leaves the profile as it is.
    /// </summary>
    private System.Collections.IEnumerator UpdateTagIterator(AllianceProfileEditingPageModel vm)
    {
      // The dialog opens with the current tag. Yielding the task makes the coroutine wait, so
      // Result is read only after the dialog has closed.
      var t = this.ShowAllianceTagUpdateDialogAsync(vm.Tag);
      yield return t;
      // The update task is yielded as well, so the coroutine finishes only after the model's
      // update has run.
      if (!string.IsNullOrEmpty(t.Result)) yield return vm.UpdateAllianceTagAsync(t.Result);
    }

    private System.Collections.IEnumerator UpdateNameIterator(AllianceProfileEditingPageModel vm)
    {
      var t = this.ShowAllianceNameUpdateDialogAsync(vm.Name);
      yield return t;
      // Same flow as the tag: the current name is offered, and an empty result sends nothing.
      if (!string.IsNullOrEmpty(t.Result)) yield return vm.UpdateAllianceNameAsync(t.Result);
    }

    private System.Collections.IEnumerator UpdateDescriptionIterator(AllianceProfileEditingPageModel vm)
    {
      var t = this.ShowAllianceDescriptionUpdateDialogAsync(vm.Description);
      yield return t;
      // The description dialog receives the current text, and only a non-empty reply reaches
      // UpdateAllianceDescriptionAsync.
      if (!string.IsNullOrEmpty(t.Result)) yield return vm.UpdateAllianceDescriptionAsync(t.Result);
    }

    private System.Collections.IEnumerator UpdateLanguageIterator(AllianceProfileEditingPageModel vm)
    {
      // The language choice uses a modal result dialog whose model comes from the
      // DialogModelFactory in the data bag, seeded with the current language code.
      var t = this.GetDialogGroup().ShowModalResultDialogAsync<AllianceLanguageCodeResult>(
        this.GetDataBagValue<Belsavio.Pages.DialogModelFactory>().CreateAllianceLanguageSelection(vm.LanguageCode));
      yield return t;
      // A null result stands for no choice here, since the dialog returns an object rather than a
      // string; otherwise only its LanguageCode is sent.
      if (t.Result != null) yield return vm.UpdateAllianceLanguageAsync(t.Result.LanguageCode);
    }
  }
}
