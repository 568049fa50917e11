/*
 * Models a drama action that offers a set of DramaSelectionItem choices, plus the inherited
 * duration. The static constructor registers duration and selection_items at indices 0 and 1 with
 * TypeRepository and the New factory, and Get and Set expose the array through the same indices.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

using FlatBuffers;

namespace Belsavio.DataModels
{
  public partial class DramaActionSelection : DramaAction
  {
    public override DramaActionType Discriminator => DramaActionType.Selection;
    public DramaSelectionItem[] SelectionItems { get; set; } = default(DramaSelectionItem[]);

    public DramaActionSelection()
    {
    }

    public DramaActionSelection(double? duration, IEnumerable<DramaSelectionItem> selectionItems)
    {
      this.Duration = duration;
      // Clones each item into a new array, so later changes to the caller's items or sequence do
      // not reach this action. A null sequence leaves SelectionItems null, and an empty one gives
      // an empty array.
      if(selectionItems != null) this.SelectionItems = selectionItems.Select(a => a.DeepClone()).ToArray();
    }

    public DramaActionSelection(DramaActionSelection x):this(x.Duration, x.SelectionItems)
    {
    }
  }

  public partial class DramaActionSelection:IRecordAccessor
  {
    static DramaActionSelection()
    {
      TypeRepository.Register(typeof(DramaActionSelection), new MergedChildTypeInfo(typeof(DramaActionSelection), new[]
      {
        new RecordFieldInfo(typeof(double?), "duration", 0)
        ,new RecordFieldInfo(typeof(DramaSelectionItem[]), "selection_items", 1)
      }, -1464120873, New, 9));
    }

    static DramaActionSelection New()
    {
      return new DramaActionSelection();
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
      case 0: return this.Duration;
      case 1: return this.SelectionItems;
      }
      return null;
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
      case 0: this.Duration = (double?)value; break;
      // Stores the array reference as given, without cloning its items.
      case 1: this.SelectionItems = (DramaSelectionItem[])value; break;
      }
    }
  }
}
