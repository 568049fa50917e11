/*
 * Drives the march setup page for a MarchPageModel. It shows soldier count, march time, payload
 * and the hero-and-soldier list, and exposes the footer and return buttons as tasks the page flow
 * can await. Static labels and the boost button are set up once in OnInitialized, while the
 * all-soldiers handler is subscribed per data context because it needs the model. SetData copies
 * the current model values into the bound properties, and SourcePropertyChanged repeats that for
 * whichever property the model reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.March {
  [DataContextType(typeof(MarchPageModel))]
  public class MarchView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser {
    [SerializeField] private Text _quantityLabelText;
    [SerializeField] private Text _quantityText;

    [SerializeField] private Text _marchTimeLabelText;
    [SerializeField] private Text _marchTimeText;

    [SerializeField] private Text _payloadLabelText;
    [SerializeField] private Text _payloadText;
    [SerializeField] private Image _payloadIconImage;

    [SerializeField] private Text _contentListText;
    [SerializeField] private ListView _contentListView;

    /// <summary>
    /// Order in the serialized list is fixed: index 0 is boost, 1 is all soldiers and 2 is march,
    /// as the accessors below read them.
    /// </summary>
    [SerializeField] private List<CommonButton> _footerButtons;
    [SerializeField] private CommonButton _returnButton;

    /// <summary>
    /// Created once per view. The boost button completes it with "Boost", later clicks are ignored
    /// by TrySetResult, and AwaitTransitPage hands every caller this same task.
    /// </summary>
    private TaskCompletionSource<string> _transitSource = new TaskCompletionSource<string>();

    Type IDataContextType.DataContextType {
      get { return typeof(MarchPageModel); }
    }

    private CommonButton BoostButton {
      get { return _footerButtons[0]; }
    }

    private CommonButton AllSoldiersButton {
      get { return _footerButtons[1]; }
    }

    private CommonButton MarchButton {
      get { return _footerButtons[2]; }
    }

    protected override void OnInitialized(CancellationToken ct) {
      _quantityLabelText.text = "行軍兵士数";
      _marchTimeLabelText.text = "行軍時間";
      _payloadLabelText.text = "運搬力";

      BoostButton.Label = "ブースト";
      BoostButton.Click.Subscribe(_ => _transitSource.TrySetResult("Boost"));

      AllSoldiersButton.Label = "全軍";
      AllSoldiersButton.Name = "AllSoldiersButton";

      MarchButton.Sound = SoundEffectNames.Ok;
      MarchButton.Label = "行軍開始";
      MarchButton.Name = "MarchButton";

      _payloadIconImage.gameObject.SetActive(true);
    }

    private void OnDataInitialized(MarchPageModel data) {
      DataContextDisposables.Add(
          AllSoldiersButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(OnAllSoldiersButtonIterator(data))));
    }

    /// <summary>
    /// For a scout march that already has soldiers, only the quantity is optimized. Otherwise the
    /// first valiant is checked: a dead hero gets the recovery prompt, but the quantity is set to
    /// maximum whichever answer is given.
    /// </summary>
    private IEnumerator OnAllSoldiersButtonIterator(MarchPageModel data) {
      if (data.Type == MarchType.Scout && data.HasSoldier) {
        data.OptimizeQuantity();
        yield break;
      }

      var valiant = data.Valiants.First().Instance as ValiantHero;
      if (valiant.StatusType == HeroStatusType.Dead) {
        var message = string.Format("{0}は{1}のため参加できません。\nライフを回復しますか？",
                                    valiant.Name,
                                    ValiantAvailability.Dead.Format());

        var warning = this.GetDialogGroup().ShowWarningMessageAsync(message);

        yield return warning;

        if (warning.Result) {
          yield return this.GetConsumableDialogManager().ShowValiantLifeAsync(valiant.Id);
        }
      }

      data.SetQuantityMax();
    }

    [BindingProperty("SoldierQuantity")]
    public Fraction<long> SoldierQuantity {
      set {
        _quantityText.text = value.Format();
      }
    }

    [BindingProperty("Payload")]
    public int Payload {
      set {
        _payloadText.text = value.ToSeparateString();
      }
    }

    [BindingProperty("RequierdTime")]
    public TimeSpan RequierdTime {
      set {
        _marchTimeText.text = value.Format();
      }
    }

    [BindingProperty("HeroAndSoldiers")]
    public IList HeroAndSoldiers {
      set {
        // The empty-list message appears when the list is null or has no items; in either case the
        // list view still receives the value.
        _contentListText.text = value != null && value.Count > 0
                                ? string.Empty
                                : "行軍可能な兵士はいません";

        _contentListView.ItemsSource = value;
      }
    }

    /// <summary>
    /// Wraps the next march button click as a task for the page flow to await.
    /// </summary>
    internal Task AwaitMarchStart(CancellationToken ct) {
      return MarchButton.Click.ToFirstTask(ct);
    }

    internal Task AwaitReturn(CancellationToken ct) {
      // The cancel sound is assigned on every call, before waiting for the first click.
      _returnButton.Sound = SoundEffectNames.Cancel;
      return _returnButton.Click.ToFirstTask(ct);
    }

    public Task<string> AwaitTransitPage(CancellationToken ct) {
      ct.Register(_transitSource);

      return _transitSource.Task;
    }

    public MarchPageModel ViewModel {
      get { return (MarchPageModel)DataContext; }
    }

    /// <summary>
    /// Same guard as the row views: a destroyed component or null data returns early, and anything
    /// other than a MarchPageModel throws.
    /// </summary>
    protected override void SetData(object source) {
      if (source == null || this == null) {
        return;
      }

      var model = source as MarchPageModel;
      if (model == null) {
        throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.March.MarchPageModel");
      }

      base.SetData(source);
      SetData(model);
    }

    private void SetData(MarchPageModel data) {
      SoldierQuantity = data.SoldierQuantity;
      Payload = data.Payload;
      RequierdTime = data.RequierdTime;
      HeroAndSoldiers = data.HeroAndSoldiers;
      OnDataInitialized(data);
    }

    protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.SourcePropertyChanged(sender, e);
      var model = DataContext as MarchPageModel;
      if (model == null) {
        return;
      }

      if (e.PropertyName == "SoldierQuantity") {
        SoldierQuantity = model.SoldierQuantity;
      }
      if (e.PropertyName == "Payload") {
        Payload = model.Payload;
      }
      if (e.PropertyName == "RequierdTime") {
        RequierdTime = model.RequierdTime;
      }
      if (e.PropertyName == "HeroAndSoldiers") {
        HeroAndSoldiers = model.HeroAndSoldiers;
      }
    }
  }
}
