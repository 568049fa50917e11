/*
 * Wraps one soldier creation entry for display. Name, image, tier and type come from the entry's
 * master data. The owned quantity is formatted with a unit suffix, and locked entries get a
 * localized unlock requirement. The quantity text is raised as a property change and refreshed
 * whenever the entry's soldier data signals a change, a subscription made on first attach. The
 * model also builds the creation and detail dialog models and forwards creation requests to the
 * soldier model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using I2.Loc;

namespace Belsavio.Pages.Soldier
{
  public class SoldierContentModel : DisposeOnDetachingBindableBase
  {
    #region Fields

    /// <summary>
    /// Backing storage for notifying properties; SetProperty writes through a ref to its field.
    /// </summary>
    private NotifyRecord _value;

    private readonly SoldierModel _model;
    private SoldierRepositoryBase _repository;
    private InventoryItemHolder<JobContentModel> _relatedJob;

    #endregion

    #region Constductors

    public SoldierContentModel(
      SoldierCreation creation,
      SoldierModel model,
      SoldierRepositoryBase repository,
      InventoryItemHolder<JobContentModel> relatedJob)
    {
      _model = model;
      _repository = repository;
      _relatedJob = relatedJob;

      Creation = creation;
      Master = creation.Master;
      // Master is assigned first because the quantity text reads its unit notation.
      UpdateQuantityText(creation.Quantity);

      if (!creation.IsUnlocked)
      {
        // Locked entries list the names of the required ability nodes, joined by a localized
        // separator and placed into a localized format; unlocked entries leave UnlockCondition
        // null.
        var abilityNodeNames = creation.GetAbilityNodeMasters().Select(a => a.Name).ToArray();
        var conditionNames = string.Join(ScriptLocalization.TermDefinition_SoldierContent.AndWithNewlineSeparator, abilityNodeNames);
        UnlockCondition = string.Format(ScriptLocalization.TermDefinition_SoldierContent.RequiresResearchesFormat, conditionNames);
      }
    }

    /// <summary>
    /// A unit of the model's own repository, with its training job.
    /// </summary>
    public SoldierContentModel(SoldierCreation creation, SoldierModel model)
      : this(creation, model, model.Repository, model.CreationJob)
    {
    }
    #endregion


    #region Properties

    private static readonly PropertyChangedEventArgs QuantityTextProperty = new PropertyChangedEventArgs("QuantityText");

    public string QuantityText
    {
      get { return _value.QuantityText; }
      set { SetProperty(ref _value.QuantityText, value, QuantityTextProperty); }
    }

    private SoldierCreation Creation { get; set; }

    private SoldierMaster Master { get; set; }

    #endregion

    #region Methods

    protected override void OnFirstAttaching()
    {
      base.OnFirstAttaching();

      // The subscription is made only on the first attach and held in Disposables, so live
      // quantity updates begin at attach rather than at construction.
      Disposables.Add(
        Creation.Soldier.Changed.Subscribe(_ =>
        {
          UpdateQuantityText(Creation.Quantity);
        }));
    }

    private void UpdateQuantityText(long quantity)
    {
      // The quantity is formatted by ToSeparateString and followed by the soldier type's unit
      // notation.
      QuantityText = quantity.ToSeparateString() + Master.Type.FormatUnitNotation();
    }

    #endregion

    public string Name
    {
      get { return Master.Name; }
    }

    public int ImageId
    {
      get { return Master.ImageId; }
    }

    public int Tier
    {
      get { return Master.Tier; }
    }

    public SoldierType Type
    {
      get { return Master.Type; }
    }

    public string UnlockCondition { get; private set; }

    #region Method

    public SoldierCreationDialogModel CreateSoldierCreationDialogModel()
    {
      return new SoldierCreationDialogModel(Creation, _model, _repository, _relatedJob);
    }

    public SoldierDetailDialogModel CreateSoldierDetailDialogModel()
    {
      return new SoldierDetailDialogModel(Creation, _model);
    }

    /// <summary>
    /// The instantly flag is passed unchanged to SoldierModel.CreateSoldier.
    /// </summary>
    public Task CreateSoldierAsync(Belsavio.DataModels.Soldier soldier, bool instantly)
    {
      return _model.CreateSoldier(soldier, instantly);
    }

    #endregion

    private struct NotifyRecord
    {
      #region Fields

      public string QuantityText;
      #endregion
    }
  }
}
