/*
 * Shows a parameter's icon beside its value before and after a change, taken from a
 * ParameterVariationValueContentModel data context. On start it fills both icons and both texts
 * from the current model. It then subscribes to data-context changes to refill them. A null model
 * leaves whatever was displayed before untouched.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
  [DataContextType(typeof (ParameterVariationValueContentModel))]
  public class ParameterVariationValueContent : CommonView, IComposite, IDataContextType, IAssetConsumer
  {
    [SerializeField]
    private Image _preIconImage;
    [SerializeField]
    private Text _preValueText;
    [SerializeField]
    private Image _postIconImage;
    [SerializeField]
    private Text _postValueText;

    System.Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (ParameterVariationValueContentModel);
      }
    }

    public ParameterVariationValueContentModel ViewModel
    {
      get
      {
        return (ParameterVariationValueContentModel) this.DataContext;
      }
    }

    /// <summary>
    /// Subscribes first and then fills immediately, so the view is populated both for a context set
    /// before start and for one set later.
    /// </summary>
    private void OnStart()
    {
      this.DataContextChanged.Subscribe<object>(dc =>
      {
        if (this.ViewModel == null)
          return;
        this.SetCode(this.ViewModel == null ? default (ParameterCode) : this.ViewModel.Code);
        this.SetPreValue(this.ViewModel == null ? 0L : this.ViewModel.PreValue);
        this.SetPostValue(this.ViewModel == null ? 0L : this.ViewModel.PostValue);
      });
      if (this.ViewModel == null)
        return;
      this.SetCode(this.ViewModel == null ? default (ParameterCode) : this.ViewModel.Code);
      this.SetPreValue(this.ViewModel == null ? 0L : this.ViewModel.PreValue);
      this.SetPostValue(this.ViewModel == null ? 0L : this.ViewModel.PostValue);
    }

    /// <summary>
    /// Runs after base start-up has finished.
    /// </summary>
    protected override void StartInternal()
    {
      base.StartInternal();
      this.OnStart();
    }

    /// <summary>
    /// The same code drives both icons, since only the value differs between before and after. The
    /// loads are asynchronous and are not awaited.
    /// </summary>
    private void SetCode(ParameterCode value)
    {
      this._preIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
      this._postIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
    }

    private void SetPreValue(long value)
    {
      // Values are formatted with the ToSeparateString extension rather than plain ToString.
      this._preValueText.text = value.ToSeparateString();
    }

    private void SetPostValue(long value)
    {
      this._postValueText.text = value.ToSeparateString();
    }
  }
}
