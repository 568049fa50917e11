/*
 * Wraps one ParameterIndexedValue for display by copying its code, formatted name and value once
 * at construction. It also exposes an IsNegative flag that raises change notification. The flag
 * starts from the value's sign or the caller's hint, and after the first attach it follows the
 * optional observable.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System;
using System.ComponentModel;

namespace Belsavio
{
  public class ParameterContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
  {
    /// <summary>
    /// IsNegative is kept in a struct field so SetProperty can take a ref to it and raise the
    /// change event.
    /// </summary>
    private ParameterContentModel.NotifyRecord _value;
    private readonly IObservable<bool> _isNegativeChanged;
    private static readonly PropertyChangedEventArgs IsNegativeProperty = new PropertyChangedEventArgs("IsNegative");

    public ParameterContentModel(ParameterIndexedValue parameter, bool? isNegative = null, IObservable<bool> isNegativeChanged = null)
    {
      this.Code = parameter.Code;
      this.Name = parameter.Code.Format();
      this.Value = parameter.Value;
      // A negative value always forces true, whatever the hint. For example, Value -5 gives true;
      // Value 3 with a null hint gives false; Value 3 with a true hint gives true.
      this.IsNegative = parameter.Value < 0L || isNegative.HasValue && isNegative.Value;
      this._isNegativeChanged = isNegativeChanged;
    }

    public bool IsNegative
    {
      get
      {
        return this._value.IsNegative;
      }
      set
      {
        this.SetProperty<bool>(ref this._value.IsNegative, value, ParameterContentModel.IsNegativeProperty);
      }
    }

    public ParameterCode Code { get; private set; }

    public string Name { get; private set; }

    public long Value { get; private set; }

    public int Index { get; set; }

    protected override void OnFirstAttaching()
    {
      base.OnFirstAttaching();
      if (this._isNegativeChanged == null)
        return;
      // The subscription starts only on first attach and goes into Disposables, so its lifetime is
      // tied to this model's attachment.
      this.Disposables.Add(this._isNegativeChanged.Subscribe<bool>(x => this.IsNegative = x));
    }

    private struct NotifyRecord
    {
      public bool IsNegative;
    }
  }
}
