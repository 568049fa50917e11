/*
 * Displays one login-history entry from a PortableAccountHistoryContentModel data context: the
 * home world id through a localized format, and the portable account id. On start it fills the
 * texts from the current model and refills them on data-context changes. Clicks on the account
 * button are re-emitted as this view's own click.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
  [DataContextType(typeof (PortableAccountHistoryContentModel))]
  internal class PortableAccountHistoryContent : CommonView, IDataContextType
  {
    [SerializeField]
    private CommonButton _accountButton;
    [SerializeField]
    private Text _worldIdText;
    [SerializeField]
    private Text _accountIdText;

    System.Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (PortableAccountHistoryContentModel);
      }
    }

    public PortableAccountHistoryContentModel ViewModel
    {
      get
      {
        return (PortableAccountHistoryContentModel) this.DataContext;
      }
    }

    /// <summary>
    /// Fills immediately as well as on later changes, so a context assigned before start is shown
    /// too.
    /// </summary>
    private void OnStart()
    {
      this.DataContextChanged.Subscribe<object>(dc =>
      {
        if (this.ViewModel == null)
          return;
        this.SetData(this.ViewModel == null ? null : this.ViewModel.Data);
      });
      if (this.ViewModel == null)
        return;
      this.SetData(this.ViewModel == null ? null : this.ViewModel.Data);
    }

    protected override void StartInternal()
    {
      base.StartInternal();
      this.OnStart();
      // Passes this view, not the button, as the click payload, so listeners get the entry that
      // was tapped. The subscription goes into Disposables.
      this.Disposables.Add(WelneLio.ObservableActionExtensions.Subscribe<ViewEventPattern>(this._accountButton.Click, () => this._Click.OnNext(this)));
    }

    private void SetData(ClientLoginHistoryData value)
    {
      // HomeWorldId is the single argument given to the localized WorldFormat string.
      this._worldIdText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_PortableAccountHistoryContent.WorldFormat, value.HomeWorldId);
      this._accountIdText.text = value.PortableAccountId;
    }
  }
}
