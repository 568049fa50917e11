/*
 * Shows a troop page bound to a SoldierPageModelBase, with a title, a quantity over capacity
 * readout, a list of soldier entries and an optional training job panel. When a job is present,
 * the panel is shown and the scroll area's top edge moves down by 70 units. Without a job, the
 * panel is hidden and the offset saved at start is restored. SoldierPage hands its own data
 * context to this view and exposes the return button as a task.
 */
using Belsavio.Controls;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Common;
using WelneLio.ComponentModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Soldier
{
  [DataContextType(typeof(SoldierPageModelBase))]
  public class SoldierPageView : CommonView, IComposite, IDataContextType, IAssetConsumer
  {
    #region Fields

    [SerializeField] private Text _titleText;
    [SerializeField] private Image _capacityIconImage;
    [SerializeField] private Text _quantityLabelText;
    [SerializeField] private Text _quantityText;
    [SerializeField] private RectTransform _scrollRect;
    [SerializeField] private ListView _contentListView;
    [SerializeField] private CanvasGroup _jobGroup;
    [SerializeField] private ContentControl _jobContent;

    [SerializeField] private CommonButton _returnButton;

    /// <summary>
    /// Top edge offset of the scroll area as laid out at start; the job layout is always computed
    /// from it, so repeated calls do not accumulate shifts.
    /// </summary>
    private Vector2 _defaultScrollOffset;
    #endregion

    #region Properties

    Type IDataContextType.DataContextType
    {
      get { return typeof(SoldierPageModelBase); }
    }

    public SoldierPageModelBase ViewModel
    {
      get { return (SoldierPageModelBase) DataContext; }
    }

    #endregion

    #region Methods

    private void OnStart()
    {
      // Each non-null new model refreshes every element, including the job panel layout.
      DataContextChanged.Subscribe(dc =>
      {
        var value = ViewModel;
        if (value == null)
          return;

        SetRelatedJob(ViewModel?.RelatedJob);
        SetSoldierQuantityAndCapacity(ViewModel?.SoldierQuantityAndCapacity);
        SetContentModels(ViewModel?.ContentModels);
        SetTitle(ViewModel?.Title);
        SetQuantityLabelText(ViewModel?.QuantityLabelText);
        SetCapacityCode(ViewModel?.CapacityCode ?? default(ParameterCode));
      });

      SourcePropertyChangedEvent.Subscribe(value =>
      {
        switch (value.EventArgs.PropertyName)
        {
        case "RelatedJob":
          SetRelatedJob(ViewModel?.RelatedJob);
          break;

        case "SoldierQuantityAndCapacity":
          SetSoldierQuantityAndCapacity(ViewModel?.SoldierQuantityAndCapacity);
          break;

        case "ContentModels":
          SetContentModels(ViewModel?.ContentModels);
          break;

        case "Title":
          SetTitle(ViewModel?.Title);
          break;

        case "QuantityLabelText":
          SetQuantityLabelText(ViewModel?.QuantityLabelText);
          break;

        case "CapacityCode":
          SetCapacityCode(ViewModel?.CapacityCode ?? default(ParameterCode));
          break;
        }
      });

      // Applies a model already present at start, so the page is filled even if no change event
      // follows.
      var viewModel = ViewModel;
      if (viewModel != null)
      {
        SetRelatedJob(ViewModel?.RelatedJob);
        SetSoldierQuantityAndCapacity(ViewModel?.SoldierQuantityAndCapacity);
        SetContentModels(ViewModel?.ContentModels);
        SetTitle(ViewModel?.Title);
        SetQuantityLabelText(ViewModel?.QuantityLabelText);
        SetCapacityCode(ViewModel?.CapacityCode ?? default(ParameterCode));
      }
    }

    /// <summary>
    /// The offset is saved before OnStart, so an early UpdateLayout works from the laid-out offset.
    /// </summary>
    protected override void StartInternal()
    {
      _defaultScrollOffset = _scrollRect.offsetMax;
      OnStart();

      // The back label is localized once, after the bindings are set up.
      _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
    }

    private void SetTitle(string value)
    {
      _titleText.text = value;
    }

    private void SetCapacityCode(ParameterCode value)
    {
      _capacityIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
    }

    private void SetQuantityLabelText(string value)
    {
      _quantityLabelText.text = value;
    }

    private void SetContentModels(SoldierContentModel[] value)
    {
      _contentListView.DataContext = value;
    }

    private void SetRelatedJob(JobContentModel value)
    {
      // The job content is replaced only when it is empty or the job goes away, so a second job
      // model arriving while one is shown leaves the first bound; the layout is updated in every
      // case.
      if (_jobContent.DataContext == null || value == null)
        _jobContent.DataContext = value;

      UpdateLayout(value != null);
    }

    private void SetSoldierQuantityAndCapacity(Fraction<long> value)
    {
      // Quantity and capacity are both formatted with ToSeparateString, and the capacity is
      // wrapped in size-20 rich text.
      _quantityText.text = value.Top.ToSeparateString() + "/<size=20>" + value.Bottom.ToSeparateString() + "</size>";
    }

    private void UpdateLayout(bool isJobEnabled)
    {
      _jobGroup.alpha = isJobEnabled ?
        1 :
        0;
      _jobGroup.blocksRaycasts = isJobEnabled;

      Vector2 offsetMax = _scrollRect.offsetMax;

      // For example, a saved top offset of -100 becomes -170 with a job and stays -100 without
      // one.
      offsetMax.y = isJobEnabled ?
        _defaultScrollOffset.y - 70f :
        _defaultScrollOffset.y;
      _scrollRect.offsetMax = offsetMax;
    }

    public Task AwaitReturn(CancellationToken ct)
    {
      _returnButton.Sound = SoundEffectNames.Cancel;
      // Completes on the first click of the return button, after setting its sound to the cancel
      // effect.
      return _returnButton.Click.ToFirstTask(ct, false);
    }
    #endregion
  }

  /// <summary>
  /// The troop page, over the shared troop page view.
  /// </summary>
  public class SoldierPage : TaskNavigation.Behaviours.PageViewBase<MainScene>
  {
    [SerializeField] private SoldierPageView _soldierPageBase;

    protected override System.Collections.IEnumerator InitializeIterator(CancellationToken ct)
    {
      // Passes the page's data context straight to the view and finishes at once.
      _soldierPageBase.DataContext = DataContext;
      yield break;
    }

    public Task AwaitReturn(CancellationToken ct)
    {
      return _soldierPageBase.AwaitReturn(ct);
    }
  }

  /// <summary>
  /// The troop page of the defense units.
  /// </summary>
  public class SoldierForDefensePage : SoldierPage
  {
  }
}
