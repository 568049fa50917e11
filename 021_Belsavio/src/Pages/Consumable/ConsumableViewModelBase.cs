/*
 * Base for consumable list view models. The item array is built lazily on first attach through
 * GetItems. The list rebuilds itself whenever any listed item's holder reports a change to null or
 * to zero quantity. Each rebuild replaces the previous change subscription through a
 * SerialDisposable.
 */
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Linq;

namespace Belsavio.Pages.Consumable
{
    public abstract class ConsumableViewModelBase : DisposeOnDetachingBindableBase
    {
        SerialDisposable _serialDisposable = new SerialDisposable();

        protected ConsumableViewModelBase()
        {
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Added to Disposables so that detaching also disposes the current item subscription.
            Disposables.Add(_serialDisposable);

            UpdateItems();
        }
        protected void UpdateItems()
        {
            // Derived classes call UpdateItems again when their filter changes.
            Items = GetItems();

            // Assigning a SerialDisposable disposes the previous subscription, so only the current
            // items are watched. For example, using the last item of a stack reports Quantity 0,
            // which triggers a rebuild in which the empty entry can drop out of the filtered list.
            // Changes to non-zero quantities do not rebuild.
            _serialDisposable.Disposable =
                Items.Select(item => item.ConsumableModel.ItemHolder.ItemChanged())
                .Merge()
                .Where(x => x == null || x.Quantity == 0)
                .Subscribe(_ =>
                {
                    UpdateItems();
                });
        }

        protected abstract ConsumableContentModelBase[] GetItems();

        ConsumableContentModelBase[] _items;

        public ConsumableContentModelBase[] Items
        {
            get { return _items; }
            private set { SetProperty(ref _items, value); }
        }
    }
}
