/*
 * Record types for grade masters, inventory capacity and item-use options each register their
 * field layout with TypeRepository in a static constructor, then expose those fields by index
 * through IRecordAccessor (any field) and IRecordNumberAccessor (numeric fields only). The index
 * in each RecordFieldInfo matches the case labels in the accessor switches, so the two must change
 * together. The extension classes merge, subtract and scale stacks of items, and work out from an
 * inventory how many times a set of required items can be covered. ItemSufficiency turns such a
 * requirement into one entry per needed unit, each flagged as covered or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
/// <summary>
/// One grade step of an enhancer: the abilities granted at that grade, the items needed, and the
/// optional next master and grade. The fields flagged true in the registration (grade,
/// next_master_id, next_grade) are the ones GetNumber and SetNumber handle.
/// </summary>
public class EnhancerGradeMaster : IGradeHolder, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
    protected SyncRepository _inventories;
    protected MasterRepository _masters;
    public int Grade { get; set; }
    public AbilityIndexedValue[] Abilities { get; set; }
    public Enhancer[] RequiredItems { get; set; }
    public int? NextMasterId { get; set; }
    public int? NextGrade { get; set; }
    public EnhancerGradeMaster() {}
    public EnhancerGradeMaster(
        int grade,
        AbilityIndexedValue[] abilities,
        Enhancer[] requiredItems,
        int? nextMasterId,
        int? nextGrade) {
        this.Grade = grade;
        this.Abilities = abilities;
        this.RequiredItems = requiredItems;
        this.NextMasterId = nextMasterId;
        this.NextGrade = nextGrade;
    }
    static EnhancerGradeMaster() {
        TypeRepository.Register(
            typeof(EnhancerGradeMaster),
            new ComplexTypeInfo(
                typeof(EnhancerGradeMaster),
                new[] {
                    new RecordFieldInfo(typeof(int), "grade", 0, true),
                    new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 1, false),
                    new RecordFieldInfo(typeof(Enhancer[]), "required_items", 2, false),
                    new RecordFieldInfo(typeof(int?), "next_master_id", 3, true),
                    new RecordFieldInfo(typeof(int?), "next_grade", 4, true)},
                -421832137,
                () => new EnhancerGradeMaster(),
                null));
    }
    /// <summary>
    /// Returns the field at the registered index, or null for an index outside 0 to 4.
    /// </summary>
    object IRecordAccessor.Get(int index) {
        switch ((int)index) {
            case 0:
                return this.Grade;
            case 1:
                return this.Abilities;
            case 2:
                return this.RequiredItems;
            case 3:
                return this.NextMasterId;
            case 4:
                return this.NextGrade;
        }
        return null;
    }
    /// <summary>
    /// Covers only the numeric indexes 0, 3 and 4; the array fields and unknown indexes give
    /// default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index) {
        switch ((int)index) {
            case 0:
                return this.Grade;
            case 3:
                return this.NextMasterId;
            case 4:
                return this.NextGrade;
        }
        return default(Number);
    }
    /// <summary>
    /// Unboxes value to the field's type, so a value of another type throws InvalidCastException,
    /// and so does null at index 0 because Grade is a non-nullable int. Unknown indexes are
    /// ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value) {
        switch ((int)index) {
            case 0:
                this.Grade = (int)value;
                break;
            case 1:
                this.Abilities = (AbilityIndexedValue[])value;
                break;
            case 2:
                this.RequiredItems = (Enhancer[])value;
                break;
            case 3:
                this.NextMasterId = (int?)value;
                break;
            case 4:
                this.NextGrade = (int?)value;
                break;
        }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value) {
        switch ((int)index) {
            case 0:
                this.Grade = (int)value;
                break;
            case 3:
                this.NextMasterId = (int?)value;
                break;
            case 4:
                this.NextGrade = (int?)value;
                break;
        }
    }
    /// <summary>
    /// Only RequiredItems receives the sync repository. Arrays assigned after this call are not
    /// passed the repository, so set the arrays first.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
        this._inventories = repository;
        if (this.RequiredItems != null) DependentExtensions.SetRepository(this.RequiredItems, repository);
    }
    /// <summary>
    /// Null until IDependent&lt;MasterRepository&gt;.SetRepository has run.
    /// </summary>
    MasterRepository MasterRepository {
        get {
            return this._masters;
        }
    }
    /// <summary>
    /// Passes the master repository on to both arrays when they are present; a null array is
    /// skipped.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
        this._masters = repository;
        if (this.Abilities != null) DependentExtensions.SetRepository(this.Abilities, repository);
        if (this.RequiredItems != null) DependentExtensions.SetRepository(this.RequiredItems, repository);
    }
}
public static class GradeHolderExtensions {
    /// <summary>
    /// Returns default(T) for a null or empty sequence, or when no holder has the given grade. The
    /// null check keeps Any from throwing on null input.
    /// </summary>
    public static T GetGrate<T>(this IEnumerable<T> holders, int grade)
        where T : IGradeHolder
        =>
        (holders == null || !holders.Any())
            ? default(T)
            : holders.FirstOrDefault(x => x.Grade == grade);
}
public static class GradeStackableExtensions {
    /// <summary>
    /// True only when RequiredItems is non-null and holds at least one item.
    /// </summary>
    public static bool CanCombine<T>(this T item)
        where T : IGradeStackable<T>
        =>
        item.RequiredItems != null && item.RequiredItems.Any();
}
public class InventoryCapacity : IRecordAccessor, IRecordNumberAccessor {
    public CapacityExtensibility Validate(ConsumableValueMasterCapacityExtension cm) => this.Validate(cm.Quantity);
    /// <summary>
    /// Unable when the capacity is already full. Otherwise it checks whether the addition fits:
    /// with Value 90 and Max 100, adding 10 gives 100, which is not above Max, so Complete; adding
    /// 20 gives 110, so Incomplete. When Value is 100, the result is Unable.
    /// </summary>
    public CapacityExtensibility Validate(long addValue) {
        if (!this.CanExtend) return CapacityExtensibility.Unable;
        if (this.Value + addValue > this.Max) return CapacityExtensibility.Incomplete;
        return CapacityExtensibility.Complete;
    }
    public bool CanExtend => this.Value < this.Max;
    public long Value { get; set; }
    public long Max { get; set; }
    public InventoryCapacity() {}
    public InventoryCapacity(
        long value,
        long max) {
        this.Value = value;
        this.Max = max;
    }
    static InventoryCapacity() {
        TypeRepository.Register(
            typeof(InventoryCapacity),
            new ComplexTypeInfo(
                typeof(InventoryCapacity),
                new[] {
                    new RecordFieldInfo(typeof(long), "value", 0, true),
                    new RecordFieldInfo(typeof(long), "max", 1, true)},
                898556213,
                () => new InventoryCapacity(),
                null));
    }
    object IRecordAccessor.Get(int index) {
        switch ((int)index) {
            case 0:
                return this.Value;
            case 1:
                return this.Max;
        }
        return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index) {
        switch ((int)index) {
            case 0:
                return this.Value;
            case 1:
                return this.Max;
        }
        return default(Number);
    }
    void IRecordAccessor.Set(int index, object value) {
        switch ((int)index) {
            case 0:
                this.Value = (long)value;
                break;
            case 1:
                this.Max = (long)value;
                break;
        }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value) {
        switch ((int)index) {
            case 0:
                this.Value = (long)value;
                break;
            case 1:
                this.Max = (long)value;
                break;
        }
    }
}
public static class StackableExtensions {
    public static T Clone<T>(this IStackable<T> x) where T : IStackable<T> => x.Create(x.Quantity);
    /// <summary>
    /// Combines entries that share an Id, summing their quantities and keeping first-seen order.
    /// For [A×2, B×1, A×3] the result is [A×5, B×1]. The optional additionalItem is appended
    /// through ConcatOrEmpty before merging.
    /// </summary>
    public static IEnumerable<T> MergeForStackable<T>(this IEnumerable<T> sources, T additionalItem = default(T))
        where T : IStackable<T> {
        var result = new List<T>();
        sources = sources.ConcatOrEmpty(additionalItem);
        foreach (var item in sources) {
            var it = result.FirstOrDefault(x => x.Id == item.Id);
            // The first occurrence of an Id is stored as a Clone, made with Create at the same
            // quantity; later quantities are added to that stored item.
            if (it == null) result.Add(it = item.Clone());
            else it.Quantity += item.Quantity;
        }
        return result;
    }
    /// <summary>
    /// Appends each target with its quantity negated and merges, so [A×5] minus [A×2] gives [A×3].
    /// Entries that reach zero or go below zero stay in the result.
    /// </summary>
    public static IEnumerable<T> Substract<T>(this IEnumerable<T> sources, IEnumerable<T> targets)
        where T : IStackable<T>
        => sources.Concat(targets.Select(x => x.Create(-x.Quantity)).ToArray()).MergeForStackable();
    /// <summary>
    /// Scales every quantity by the factor, so [A×2] times 3 gives [A×6]. ToArray evaluates the
    /// result at once.
    /// </summary>
    public static IEnumerable<T> Multiply<T>(this IEnumerable<T> sources, long quantity)
        where T : IStackable<T>
        => sources.Select(x => x.Create(x.Quantity * quantity)).ToArray();
    /// <summary>
    /// Counts how many full sets of requiredItems the inventory can supply. Null requirements give
    /// 0. An empty requirement list returns long.MaxValue, because the loop never lowers the
    /// starting value.
    /// </summary>
    public static long GetProducibleQuantity<T>(
        this IInventory<T> possessedItems,
        IEnumerable<T> requiredItems,
        T baseItem,
        bool isBaseUnavailable)
        where T : class, IStackable<T> {
        if (requiredItems == null) return 0;
        // Adds one unit of baseItem to the requirement, merged with any entry that already has its
        // Id.
        if (baseItem != null)
            requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
        var quantity = long.MaxValue;
        foreach (var item in requiredItems) {
            var candidate = possessedItems.GetAvailableQuantity(item.Id, baseItem, isBaseUnavailable);
            var required = item.Quantity;
            // Integer division: owning 7 of an item that needs 3 gives 2 sets. The overall result
            // is the smallest of these across all items, and the loop stops early once it reaches
            // 0.
            var p = candidate / required;
            quantity = Math.Min(quantity, p);
            if (quantity == 0) break;
        }
        return quantity;
    }
    /// <summary>
    /// Returns 0 when the inventory has no entry for id.
    /// </summary>
    public static long GetAvailableQuantity<T>(this IInventory<T> possessedItems, Identity id, T baseItem, bool isBaseUnavailable)
        where T : class, IStackable<T> {
        var inventory = possessedItems.GetItem(id);
        var quantity = inventory == null ? 0 : inventory.AvailableQuantity;
        // When isBaseUnavailable is set, the base item's own Id counts one more unit, so an
        // AvailableQuantity of 0 becomes 1. A null baseItem never matches.
        if (isBaseUnavailable && id == baseItem?.Id) quantity++;
        // Negative availability is reported as 0.
        if (quantity <= 0) return 0;
        return quantity;
    }
}
/// <summary>
/// Stands for one unit of a required item; Quantity is 1 unless a subclass overrides it.
/// </summary>
internal class ItemSufficiency<T> : IItemSufficiency<T> {
    public bool IsEnough { get; }
    public T Item { get; }
    public virtual long Quantity { get; } = 1;
    public ItemSufficiency(T item, bool isEnough) { 
        this.Item = item;
        this.IsEnough = isEnough;
    }
}
internal static class ItemSufficiency {
    /// <summary>
    /// Produces one entry per required unit, with the base item added as one extra unit. The
    /// entries are built lazily, so the inventory is read during enumeration, not when Create is
    /// called.
    /// </summary>
    public static IEnumerable<ItemSufficiency<T>> Create<T>(
        IInventory<T> inventory,
        IEnumerable<T> requiredItems,
        T baseItem,
        bool isBaseUnavailable)
        where T : class, IStackable<T> {
        if (baseItem != null)
            requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
        foreach (var item in requiredItems) {
            var availableQ = inventory.GetAvailableQuantity(item.Id, baseItem, isBaseUnavailable);
            // The first availableQ units are marked enough: needing 3 while holding 2 gives true,
            // true, false.
            for (var i = 0; i < item.Quantity; ++i)
                yield return item.ToItemSufficiency(i < availableQ);
        }
    }
    /// <summary>
    /// Matches possessed items by MasterId whatever their grade, and hands out the lowest grades
    /// first, or the highest when isDescending. Owning grade 1×1 and grade 2×2 while needing 2
    /// yields a grade 1 unit and a grade 2 unit, both marked enough.
    /// </summary>
    public static IEnumerable<ItemSufficiency<T>> CreateInDefianceOfGrade<T>(
        IInventory<T> inventory,
        IEnumerable<T> requiredItems,
        bool isDescending = false)
        where T : class, IGradeStackable<T> {
        foreach (var item in requiredItems) {
            var orderItems = inventory.Items
                .Where(x => x.MasterId == item.MasterId)
                .OrderBy(x => isDescending ? x.Grade * -1 : x.Grade);
            var inventoryItems = Split(orderItems).ToArray();
            var availableQ = inventoryItems.Select(x => x.AvailableQuantity).Sum();
            // Covered units carry the matching possessed unit; units that cannot be covered carry
            // the required item, marked not enough.
            for (var i = 0; i < item.Quantity; ++i)
                yield return i < availableQ
                    ? inventoryItems[i].ToItemSufficiency(true)
                    : item.ToItemSufficiency(false);
        }
    }
    /// <summary>
    /// Expands each possessed stack into single-quantity items made with Create(1), one for each
    /// value of NumberExtensions.Range(0L, AvailableQuantity), keeping the sorted order.
    /// </summary>
    private static IEnumerable<T> Split<T>(IOrderedEnumerable<T> orderItems)
        where T : class, IStackable<T>
        =>
        orderItems.SelectMany(item => NumberExtensions.Range(0L, item.AvailableQuantity).Select(_ => item.Create(1)));
    /// <summary>
    /// Wraps Create(1) of the item, so each entry holds a quantity-1 item and not the caller's
    /// stack.
    /// </summary>
    public static ItemSufficiency<T> ToItemSufficiency<T>(this T item, bool isEnough)
        where T : class, IStackable<T>
        =>
        new ItemSufficiency<T>(item.Create(1), isEnough);
}
/// <summary>
/// Base of the item-use option variants. Every factory below passes 0 as the item master id.
/// </summary>
public abstract class ItemUseOption : IRecordAccessor, IRecordNumberAccessor {
    public static ItemUseOption None() => new ItemUseOptionNone();
    public static ItemUseOption Positional(int? worldId, Position position) => new ItemUseOptionPosition(0, worldId, (PositionIndex)position);
    public static ItemUseOption UserRename(string value) => new ItemUseOptionUserRename(0, value);
    public static ItemUseOption Job(int jobId, JobType type) => new ItemUseOptionJob(0, jobId, (int)type);
    public static ItemUseOption Enhancer(int equipmentId, int enhancerId) => new ItemUseOptionRemoveEnhancer(0, equipmentId, enhancerId);
    public static ItemUseOption ValiantMetamorphose(int valiantId, int templateId) => new ItemUseOptionValiantMetamorphose(0, valiantId, templateId);
    public static ItemUseOption Valiant(int valiantId) => new ItemUseOptionValiant(0, valiantId);
    public static ItemUseOption PlatformIngo(ClientPlatformType type, string languageCode) => new ItemUseOptionPlatformInfo(0, type, languageCode);
    public virtual ItemUseOptionType Discriminator { get; } = (ItemUseOptionType)0;
    public int ItemMasterId { get; set; }
    public ItemUseOption() {}
    public ItemUseOption(int itemMasterId) {
        this.ItemMasterId = itemMasterId;
    }
    /// <summary>
    /// Makes an empty instance for a discriminator. Any value not listed falls back to
    /// ItemUseOptionNone.
    /// </summary>
    public static ItemUseOption New(ItemUseOptionType disc) {
        switch (disc) {
            case ItemUseOptionType.None:
                return new ItemUseOptionNone();
            case ItemUseOptionType.Position:
                return new ItemUseOptionPosition();
            case ItemUseOptionType.UserRename:
                return new ItemUseOptionUserRename();
            case ItemUseOptionType.Job:
                return new ItemUseOptionJob();
            case ItemUseOptionType.RemoveEnhancer:
                return new ItemUseOptionRemoveEnhancer();
            case ItemUseOptionType.Valiant:
                return new ItemUseOptionValiant();
            case ItemUseOptionType.ValiantMetamorphose:
                return new ItemUseOptionValiantMetamorphose();
            case ItemUseOptionType.PlatformInfo:
                return new ItemUseOptionPlatformInfo();
        }
        return new ItemUseOptionNone();
    }
    /// <summary>
    /// Registers the base type with its single shared field, item_master_id, and the list of
    /// concrete subtypes that it can resolve to.
    /// </summary>
    static ItemUseOption() {
        var type = typeof(ItemUseOption);
        var conditions = new[] {
            typeof(ItemUseOptionNone),
            typeof(ItemUseOptionPosition),
            typeof(ItemUseOptionUserRename),
            typeof(ItemUseOptionJob),
            typeof(ItemUseOptionRemoveEnhancer),
            typeof(ItemUseOptionValiant),
            typeof(ItemUseOptionValiantMetamorphose),
            typeof(ItemUseOptionPlatformInfo)
        };
        TypeRepository.Register(
            type,
            new MergedBaseTypeInfo(
                typeof(ItemUseOption),
                new[] {
                    new RecordFieldInfo(typeof(int), "item_master_id", 0, true)},
                -1566552845,
                conditions,
                null));
    }
    /// <summary>
    /// Only index 0 (ItemMasterId) is known here; other indexes return null.
    /// </summary>
    object IRecordAccessor.Get(int index) {
        switch ((int)index) {
            case 0:
                return this.ItemMasterId;
        }
        return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index) {
        switch ((int)index) {
            case 0:
                return this.ItemMasterId;
        }
        return default(Number);
    }
    /// <summary>
    /// Any index other than 0 is ignored; a non-int value at index 0 throws on unboxing.
    /// </summary>
    void IRecordAccessor.Set(int index, object value) {
        switch ((int)index) {
            case 0:
                this.ItemMasterId = (int)value;
                break;
        }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value) {
        switch ((int)index) {
            case 0:
                this.ItemMasterId = (int)value;
                break;
        }
    }
}
}
