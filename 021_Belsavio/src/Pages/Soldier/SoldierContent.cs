/*
 * Shows one soldier entry of a list. It copies the bound SoldierContentModel's quantity, name,
 * image, tier, type and unlock condition onto UI elements, and wires the detail and creation
 * buttons to dialogs. After the base start has run, OnStart pushes every property at once: on
 * start, and again on each data-context change. When the model raises a named property change,
 * only that one property is pushed. The creation button opens the creation dialog and then asks
 * the model to create the chosen soldier, either normally or instantly.
 */
using System;
using System.Collections;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using I2.Loc;

namespace Belsavio.Pages.Soldier
{
  [DataContextType(typeof(SoldierContentModel))]
  public class SoldierContent : CommonTangibleView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser
  {
    #region Fields

    [SerializeField] private RawImage _thumbnailRawImage;
    [SerializeField] private Image _typeIconImage;
    [SerializeField] private Image _tierIconImage;
    [SerializeField] private Text _nameText;

    [SerializeField] private Text _quantityText;

    [SerializeField] private GameObject _conditionGroup;
    [SerializeField] private Text _conditionText;

    [SerializeField] private CommonButton _detailButton;
    [SerializeField] private CommonButton _creationButton;
    #endregion

    #region Properties

    Type IDataContextType.DataContextType
    {
      get { return typeof(SoldierContentModel); }
    }

    public SoldierContentModel ViewModel
    {
      // A direct cast: a data context of another type throws InvalidCastException, and a null one
      // yields null, which the callers check.
      get { return (SoldierContentModel) DataContext; }
    }

    #endregion

    #region Methods

    private void OnStart()
    {
      // Each new model rebinds the buttons and refreshes every element; a null model is skipped,
      // so the previous display stays.
      DataContextChanged.Subscribe(dc =>
      {
        var value = ViewModel;
        if (value == null)
          return;

        SetBindingThis(value);

        SetQuantityText(ViewModel?.QuantityText);
        SetName(ViewModel?.Name);
        SetImageId(ViewModel?.ImageId ?? 0);
        SetTier(ViewModel?.Tier ?? 0);
        SetType(ViewModel?.Type ?? default(SoldierType));
        SetUnlockCondition(ViewModel?.UnlockCondition);
      });

      SourcePropertyChangedEvent.Subscribe(value =>
      {
        // Names must match these strings exactly; any other property name is ignored.
        switch (value.EventArgs.PropertyName)
        {
        case "QuantityText":
          SetQuantityText(ViewModel?.QuantityText);
          break;
        case "Name":
          SetName(ViewModel?.Name);
          break;
        case "ImageId":
          SetImageId(ViewModel?.ImageId ?? 0);
          break;
        case "Tier":
          SetTier(ViewModel?.Tier ?? 0);
          break;
        case "Type":
          SetType(ViewModel?.Type ?? default(SoldierType));
          break;
        case "UnlockCondition":
          SetUnlockCondition(ViewModel?.UnlockCondition);
          break;
        }
      });

      // Applies a model already present at start, so the view is filled even if no change event
      // follows the subscription.
      var viewModel = ViewModel;
      if (viewModel != null)
      {
        SetBindingThis(viewModel);

        SetQuantityText(ViewModel?.QuantityText);
        SetName(ViewModel?.Name);
        SetImageId(ViewModel?.ImageId ?? 0);
        SetTier(ViewModel?.Tier ?? 0);
        SetType(ViewModel?.Type ?? default(SoldierType));
        SetUnlockCondition(ViewModel?.UnlockCondition);
      }
    }

    private void SetName(string value)
    {
      _nameText.text = value;
    }

    private void SetQuantityText(string value)
    {
      _quantityText.text = value;
    }

    private void SetImageId(int value)
    {
      // Loading is left to the asset manager; nothing here waits on it.
      _thumbnailRawImage.SetSoldierTextureAsync(this.GetAssetManager(), value);
    }

    private void SetTier(int value)
    {
      _tierIconImage.SetSoldierTierIconAsync(this.GetAssetManager(), value);
    }

    private void SetType(SoldierType value)
    {
      _typeIconImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value);
    }

    /// <summary>
    /// A non-empty condition locks the entry: the creation button is disabled and the condition
    /// shown. Null or empty re-enables the button and hides the group, leaving the old condition
    /// text in place.
    /// </summary>
    private void SetUnlockCondition(string value)
    {
      if (!string.IsNullOrEmpty(value))
      {
        _creationButton.Interactable = false;
        _conditionGroup.gameObject.SetActive(true);
        _conditionText.text = value;
      }
      else
      {
        _creationButton.Interactable = true;
        _conditionGroup.gameObject.SetActive(false);
      }
    }

    /// <summary>
    /// The base start runs first, so OnStart subscribes only after base setup.
    /// </summary>
    protected override void StartInternal()
    {
      base.StartInternal();
      OnStart();
    }

    private void SetBindingThis(SoldierContentModel value)
    {
      // Only unlocked entries get a button name, built from type and tier; for example, type value
      // T with tier 3 gives "TTier3". A locked entry keeps its earlier name.
      if (string.IsNullOrEmpty(value.UnlockCondition))
        _creationButton.Name = value.Type + "Tier" + value.Tier;

      // Each click starts its own coroutine and does not wait for it. The model is captured as
      // value, and the subscription is kept in DataContextDisposables.
      DataContextDisposables.Add(
        _detailButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(ShowSoldierDetailDialogIterator(value), null).FireAndForget()));

      DataContextDisposables.Add(
        _creationButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(ShowSoldierCreationDialogIterator(value), null).FireAndForget()));
    }

    private IEnumerator ShowSoldierDetailDialogIterator(SoldierContentModel value)
    {
      var model = value.CreateSoldierDetailDialogModel();
      // Faults and cancellation of the dialog are ignored, so the coroutine ends quietly whatever
      // the dialog does.
      yield return this.ShowSoldierDetailDialogAsync(new SoldierDetailDialogOptions(model), CancellationToken.None).IgnoreFaultOrCancellation().AsCoroutine();
    }

    private IEnumerator ShowSoldierCreationDialogIterator(SoldierContentModel value)
    {
      var model = value.CreateSoldierCreationDialogModel();

      var options = new DialogCreationOptions()
      {
        ResultCounterMax = 1,
      };

      var soldierResultTask = this.ShowSoldierCreationDialogAsync(new SoldierCreationDialogOptions() { Model = model }, CancellationToken.None);
      // The task is awaited with faults and cancellation ignored, then its Result is read; a null
      // result ends the coroutine without creating anything.
      yield return soldierResultTask.IgnoreFaultOrCancellation().AsCoroutine();
      var soldierResult = soldierResultTask.Result;
      if (soldierResult == null)
      {
        yield break;
      }

      // A result other than Execute passes true, which trains instantly.
      var normal = soldierResult.Type == SoldierCreationDialogModel.SoldierCreateResult.MenuType.Execute;
      // Creation is awaited as a coroutine, so the coroutine ends only when the model's creation
      // task does.
      if (normal)
        yield return value.CreateSoldierAsync(soldierResult.Soldier, false).AsCoroutine();
      else
        yield return value.CreateSoldierAsync(soldierResult.Soldier, true).AsCoroutine();
    }
    #endregion
  }
}
