/*
 * Holds a drama step that offers an array of DramaSelectionItem choices, registered with a
 * two-entry field table: duration at 0 and selection_items at 1. Besides the positional accessors,
 * it implements IDependent<MasterRepository>, so a supplied repository is stored on this action
 * and passed down to the items. The array is a reference field, flagged false, and stays out of
 * the Number accessors.
 */
namespace Belsavio.DataModels;

using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

public class DramaActionSelection : DramaAction, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public override DramaActionType Discriminator => DramaActionType.Selection;
    public DramaSelectionItem[] SelectionItems { get; set; }

    public DramaActionSelection()
    {
    }

    public DramaActionSelection(double? duration, DramaSelectionItem[] selectionItems)
    {
        base.Duration = duration;
        this.SelectionItems = selectionItems;
    }

    static DramaActionSelection()
    {
        TypeRepository.Register(
            typeof(DramaActionSelection),
            new MergedChildTypeInfo(
                typeof(DramaActionSelection),
                [
                    new RecordFieldInfo(typeof(double?), "duration",0, true),
                    new RecordFieldInfo(typeof(DramaSelectionItem[]), "selection_items",1, false),
                ],
                1339764037,
                () => new DramaActionSelection(),
                9));
    }

    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return this.Duration;
            case 1: return this.SelectionItems;
            default:
                return null;
        }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return (Number)this.Duration;
            default:
                return default;
        }
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
            // The cast assigns the same array instance it receives, not a copy. A value of any
            // other type throws InvalidCastException, and null clears the items.
            case 1: this.SelectionItems = (DramaSelectionItem[])value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0: this.Duration = (double?)value; break;
        }
    }

    /// <summary>
    /// Stores the repository in the inherited _masters field first, then forwards it to the items.
    /// A null SelectionItems is skipped by ?. rather than throwing.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        this._masters = repository;
        this.SelectionItems?.SetRepository(repository);
    }
}
