/*
 * Builds the per-hero row state for the march screen from an observed Valiant item. The
 * constructor takes one snapshot, and once the model is first attached it subscribes to item
 * updates so that each later update reruns the same Update. Every derived property raises change
 * notifications through SetProperty, which the row view listens to. Availability is recomputed on
 * each update from the hero's state plus the fixed required energy and alliance flag passed in.
 */
using System;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Views.Hero;

namespace Belsavio.Pages.March {
  public class MarchValiantContentModel : DisposeOnDetachingBindableBase {
    private readonly INotifyItemChangedItem<DataModels.Valiant> _valiant;
    private int _requiredEnergy;
    private bool _isSameAlliance;

    private bool _isSelected;
    private ValiantAvailability _availability;
    private HeroThumbnailContentModel _heroThumbnail;
    private string _name;
    private float _life;
    private float _maxLife;

    public MarchValiantContentModel(INotifyItemChangedItem<DataModels.Valiant> valiant, int requiredEnergy, bool isSameAlliance, bool isSelected = false) {
      _requiredEnergy = requiredEnergy;
      _isSameAlliance = isSameAlliance;
      IsSelected = isSelected;
      _valiant = valiant;

      Update(valiant.Item);
    }

    protected override void OnFirstAttaching() {
      // The subscription goes into Disposables, so its lifetime follows this model's detaching
      // rather than the constructor.
      Disposables.Add(_valiant.ItemUpdated().Subscribe(x => { Update(x); }));
    }

    private void Update(DataModels.Valiant valiant) {
      // Instance must be assigned first, because GetValiantAvailability reads it at the end of
      // this method.
      Instance = valiant;
      HeroThumbnail = new HeroThumbnailContentModel(valiant.Info, null, false, true);
      Life = valiant.Life.Current;
      MaxLife = valiant.Life.Capacity;
      Name = valiant.Name;
      Availability = GetValiantAvailability();
    }

    public HeroThumbnailContentModel HeroThumbnail {
      get { return _heroThumbnail; }
      private set { SetProperty(ref _heroThumbnail, value); }
    }

    public string Name {
      get { return _name; }
      private set { SetProperty(ref _name, value); }
    }

    public float Life {
      get { return _life; }
      private set { SetProperty(ref _life, value); }
    }

    public float MaxLife {
      get { return _maxLife; }
      private set { SetProperty(ref _maxLife, value); }
    }

    public bool IsSelected {
      get { return _isSelected; }
      set { SetProperty(ref _isSelected, value); }
    }

    public DataModels.Valiant Instance { get; private set; }

    public int Id {
      get { return Instance.Id; }
    }

    public ValiantAvailability Availability {
      get { return _availability; }
      private set { SetProperty(ref _availability, value); }
    }

    /// <summary>
    /// Checks run in a fixed priority: same alliance, then on march, then hero-only states. For
    /// example, with required energy 10, a capacity of 8 gives LackMaxEnergy even if current is 5,
    /// and a capacity of 20 with current 5 gives LackEnergy. An instance that is not a ValiantHero
    /// skips the hero checks and reaches Available unless it is on march.
    /// </summary>
    private ValiantAvailability GetValiantAvailability() {
      if (_isSameAlliance) {
        return ValiantAvailability.CannotReinforcement;
      }

      if (Instance.IsOnMarch) {
        return ValiantAvailability.OnMarch;
      }

      var valiant = Instance as ValiantHero;
      if (valiant != null) {
        if (valiant.StatusType == HeroStatusType.Captured) {
          return ValiantAvailability.Captured;
        }

        if (valiant.StatusType == HeroStatusType.Sealed) {
          return ValiantAvailability.Sealed;
        }

        if (valiant.StatusType == HeroStatusType.Dead) {
          return ValiantAvailability.Dead;
        }

        if (valiant.Energy.Capacity < _requiredEnergy) {
          return ValiantAvailability.LackMaxEnergy;
        }

        if (valiant.Energy.Current < _requiredEnergy) {
          return ValiantAvailability.LackEnergy;
        }
      }

      return ValiantAvailability.Available;
    }
  }
}
