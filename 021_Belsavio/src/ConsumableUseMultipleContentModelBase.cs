/*
 * Base model for a consumable's multiple-selection control: it holds the consumable and a selected
 * Count, and from first attaching it listens to its own property notifications so that each Count
 * notification calls the overridable OnCountChanged. The subscription starts in OnFirstAttaching,
 * so Count changes made before then never reach OnCountChanged; the subscription is added to
 * Disposables.
 */
namespace Belsavio
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using WelneLio;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive.Linq;

    /// <summary>
    /// 消費アイテムの複数選択コントロールの基礎モデル
    /// </summary>
    public abstract class ConsumableUseMultipleContentModelBase
        : DisposeOnDetachingBindableBase
    {
        private NotifyRecord _value;

public ConsumableUseMultipleContentModelBase(Consumable consumable)
        {
            Consumable = consumable;
        }

/// <summary>
/// One shared args instance: its PropertyName is also the string the filter in OnFirstAttaching
/// compares against, so the two stay in step.
/// </summary>
private static readonly PropertyChangedEventArgs CountProperty =
            new PropertyChangedEventArgs("Count");
        public long Count
        {
            get
            {
                return _value.Count;
            }
            set
            {
                // Writes straight into the struct field by ref, and hands the cached args to the
                // notification.
                SetProperty(ref _value.Count, value, CountProperty);
            }
        }

public Consumable Consumable
        {
            get;
            private set;
        }
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Filters this object's own notifications down to Count, so other properties added by
            // subclasses do not trigger OnCountChanged.
            Disposables.Add(this.PropertyChangedAsObservable()
                .Where(x => x.PropertyName == CountProperty.PropertyName)
                .Subscribe(x =>
                {
                    OnCountChanged();
                }));
        }

/// <summary>
/// Hook for subclasses, run after a Count notification once attached; empty here.
/// </summary>
protected virtual void OnCountChanged()
        {
        }

/// <summary>
/// Groups the backing fields behind the notifying properties.
/// </summary>
private struct NotifyRecord
        {
            public long Count;
        }
    }
}
