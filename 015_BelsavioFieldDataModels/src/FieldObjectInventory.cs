/*
 * Keeps two collections in step: source items of type T, and display objects built from them by a
 * factory. Every add, update, remove or reset on the source side, or on its count-limited view
 * when a limit option is given, is replayed onto the display objects. Update and CheckRange then
 * walk the display objects each tick, and every access to them locks the display collection.
 */
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;


namespace Belsavio.Field.DataModels
{
	public class FieldObjectInventory<T, TOjbect> : IDisposable where T : class, IIdentifiable where TOjbect : FieldObject
	{
		/// <summary>
		/// 在庫処理クラスです。
		/// </summary>
		private readonly DictionaryInventory<T> _inventory;
		/// <summary>
		/// 表示処理クラスです。
		/// </summary>
		private readonly DictionaryInventory<TOjbect> _objects;


		/// <summary>
		/// Receives the source item and the existing display object with the same id, or null when
		/// none exists yet, and returns the object to store.
		/// </summary>
		public delegate TOjbect CreateOrUpdateObject(T source, TOjbect exists);

		public FieldObjectInventory(CreateOrUpdateObject factory, Action<T, T> onAddOrUpdate = null, LimitOption<T> limitOption = null)
		{
			_inventory = new DictionaryInventory<T>(false);
			_objects = new DictionaryInventory<TOjbect>(true);
			_disposables = new CompositeDisposable();

			if(limitOption != null)
			{
				// With a limit, display objects follow the limited view instead of the full
				// inventory, so items the limited view leaves out stay in Inventory without a
				// display object.
				LimitedInventory = _inventory.Limit(limitOption.MaxCount, limitOption);
				_disposables.Add(LimitedInventory);
			}
			var inventory =(INotifyItemChangedInventory<T>)LimitedInventory ?? _inventory;
			_disposables.Add(inventory.Changed.Subscribe(args =>
			{
				OnInventoryChanged(args, factory);
			}));
			if(onAddOrUpdate != null)
			{
				// This callback watches the full inventory, not the limited view. It gets the new
				// item plus the first old item, or null when OldItems is null, as on an add.
				_disposables.Add(_inventory.Changed
					.Where(x => x.Action == InventoryItemChangedAction.Add
							 || x.Action == InventoryItemChangedAction.Update)
					.Subscribe(x => onAddOrUpdate(x.Item, (x.OldItems != null ? x.OldItems.First() : null))));
			}
		}

		private void OnInventoryChanged(IInventoryItemChangedArg<T> args, CreateOrUpdateObject factory)
		{
			switch(args.Action)
			{
				case InventoryItemChangedAction.Remove:
					lock(_objects) { _objects.Remove(args.Item.Id); }
					break;
				case InventoryItemChangedAction.Add:
					lock(_objects)
					{
						var value = factory(args.Item, null);
						_objects.Add(value);
					}
					break;
				case InventoryItemChangedAction.Update:
					lock(_objects)
					{
						var exists = _objects.GetItem(args.Item.Id);
						_objects.Update(factory(args.Item, exists));
					}
					break;
				case InventoryItemChangedAction.Reset:
					lock(_objects)
					{
						// A reset rebuilds every display object, passing each one's existing
						// object to the factory so instances can be reused. A null AllItems is
						// passed to Reset as null.
						var array = args.AllItems == null ? null : args.AllItems.Select(x =>
						 {
							 var exists = _objects.GetItem(x.Id);
							 return factory(x, exists);
						 }).ToArray();
						_objects.Reset(array);
					}
					break;
				default:
					break;
			}
		}



		/// <summary>
		/// 在庫処理クラスです。
		/// <para><see cref="Objects"/>との違いは、個数制限値以上に格納された要素でも保持し続けるところです。</para>
		/// <para><see cref="LimitedInventory"/>と<see cref="Objects"/>の差分が、個数制限値を超えた件数を意味します。</para>
		/// </summary>
		public INotifyItemChangedInventory<T> Inventory => _inventory;

		/// <summary>
		/// 表示オブジェクトです。
		/// <para>全表示要素の<see cref="Objects"/>と<see cref="LimitedInventory"/>の差分数以下で取得できます。</para>
		/// </summary>
		public INotifyItemChangedInventory<TOjbect> Objects => _objects;

		/// <summary>
		/// 制限された在庫をもつ在庫クラスです。
		/// <para>通常の在庫と違って、生成要素の生存期間が<see cref="Objects"/>より長いです。</para>
		/// <para><see cref="Objects"/>に存在する件数以下で取得できます。</para>
		/// </summary>
		internal LimitedNotifyItemChangedInventory<T> LimitedInventory;


		public IChangeable<T> Changeable => _inventory;


		private CompositeDisposable _disposables;

		public void Update(DateTimeOffset previous, DateTimeOffset now)
		{
			lock(_objects)
			{
				// The lists are allocated only once a change occurs.
				List<Int32> removeIds = null;
				List<TOjbect> updates = null;

				foreach(var item in _objects.Items)
				{
					switch(item.Update(previous, now))
					{
						case FieldObjectChangeMethod.Remove:
							removeIds = removeIds ?? new List<int>();
							removeIds.Add(item.Id);
							break;
						case FieldObjectChangeMethod.Update:
							updates = updates ?? new List<TOjbect>();
							updates.Add(item);
							break;
						case FieldObjectChangeMethod.None:
						default: break;
					}
				}
				// Removals and updates are applied after the loop, so _objects is not changed
				// while its Items are being enumerated.
				if(removeIds != null)
				{
					foreach(var id in removeIds) { _objects.Remove(id.ToIdentity()); }
				}
				if(updates != null)
				{
					foreach(var item in updates) { _objects.Update(item); }
				}
			}
		}
		public void CheckRange()
		{
			lock(_objects)
			{
				foreach(var item in _objects.Items)
				{
					item.CheckRange();
				}
			}
		}

		public void Dispose()
		{
			this._disposables.Dispose();
			// Subscriptions are disposed first, so clearing the collections no longer reaches the
			// factory or the add-or-update callback.
			this._inventory.Clear();
			this._objects.Clear();
		}
	}
}
