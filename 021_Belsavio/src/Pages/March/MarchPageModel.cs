/*
 * Builds selectable hero and soldier entries for a march and keeps the totals of the current
 * choice up to date. OnFirstAttaching creates the entries and subscribes to their changes, and any
 * change in a quantity or a selection recomputes the soldier count against capacity, the payload
 * and the march time. SetQuantityMax and OptimizeQuantity change the selections in bulk.
 * MarchAsync sends whatever is selected at the time of the call. Valiants and Soldiers stay null
 * until the first attach, so HasSoldier and the other methods need it to have happened.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using WelneLio.Common;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Field;

namespace Belsavio.Pages.March {
  /// <summary>
  /// Page model of a march to a map cell: the hero and the soldiers to send, and the quantity, payload and march
  /// time of that choice.
  /// </summary>
  public class MarchPageModel : DisposeOnDetachingBindableBase, ITroopsViewModel {
    private readonly GameModel _game;
    private readonly FieldDetail _destination;

    private Fraction<long> _soldierQuantity;
    private int _payload;
    private TimeSpan _requiredTime;
    private IList _heroAndSoldiers;

    public MarchPageModel(GameModel game, FieldDetail destination, MarchType type) {
      _game = game;
      _destination = destination;
      Type = type;
    }

    public MarchType Type { get; }

    public bool IsCollection => Type == MarchType.Collection;

    public long MarchSoldierCapacity => _game.City.MarchSoldierCapacity;

    public MarchValiantContentModel[] Valiants { get; private set; }

    public FieldMarchSoldierContentModel[] Soldiers { get; private set; }

    public bool HasSoldier => Soldiers.Any(x => x.SelectedQuantity > 0);

    /// <summary>
    /// This is null when the destination is not an IFieldResource, and the payload checks then
    /// count the payload as enough.
    /// </summary>
    private ParameterIndexedValue RemainingResource => (_destination as IFieldResource)?.Resource;

    public Fraction<long> SoldierQuantity {
      get { return _soldierQuantity; }
      private set { SetProperty(ref _soldierQuantity, value); }
    }

    public int Payload {
      get { return _payload; }
      private set { SetProperty(ref _payload, value); }
    }

    public TimeSpan RequierdTime {
      get { return _requiredTime; }
      private set { SetProperty(ref _requiredTime, value); }
    }

    public IList HeroAndSoldiers {
      get { return _heroAndSoldiers; }
      private set { SetProperty(ref _heroAndSoldiers, value); }
    }

    protected override void OnFirstAttaching() {
      base.OnFirstAttaching();
      // Reinforcements march without the hero.
      Valiants = Type == MarchType.Reinforcement
          ? new MarchValiantContentModel[0]
          : new[] { new MarchValiantContentModel(_game.Valiant.Hero, 0, false) };
      Soldiers = FieldMarchDialogModel.Sort(_game.Field.OffenseSoldiers)
          .Select(x => new FieldMarchSoldierContentModel(x, this))
          .ToArray();
      // The handler subscribed here is removed again in OnLastDetaching.
      foreach (var content in Valiants.Cast<INotifyPropertyChanged>().Concat(Soldiers)) {
        content.PropertyChanged += OnContentChanged;
      }
      // Combines the hero entries, which come first, and the soldier entries into one list for the
      // view.
      HeroAndSoldiers = Valiants.Cast<object>().Concat(Soldiers).ToArray();
      UpdateMarchStatus();
    }

    protected override void OnLastDetaching() {
      foreach (var content in Valiants.Cast<INotifyPropertyChanged>().Concat(Soldiers)) {
        content.PropertyChanged -= OnContentChanged;
      }
      base.OnLastDetaching();
    }

    private void OnContentChanged(object sender, PropertyChangedEventArgs e) {
      // Only these two properties change the totals, so other notifications are skipped.
      if (e.PropertyName == "SelectedQuantity" || e.PropertyName == "IsSelected") {
        UpdateMarchStatus();
      }
    }

    private Troops GetSelectedTroops() {
      var soldiers = Soldiers.Select(x => x.SelectedSoldier()).Where(x => x != null).ToArray();
      var valiant = Valiants.Where(x => x.IsSelected).Select(x => x.Instance).FirstOrDefault();
      return new Troops(soldiers, valiant, _game.Repository.OffenseSoldierRepository);
    }

    private void UpdateMarchStatus() {
      var troops = GetSelectedTroops();
      // The count of selected soldiers over march capacity, for example 80 of 100.
      SoldierQuantity = new Fraction<long>(troops.GetSoldierQuantity(), MarchSoldierCapacity);
      Payload = troops.GetPayload(IsCollection);
      RequierdTime = troops.GetRequiredTime(_game.Repository.UserRepository.CityPosition.Item, _destination.Position, Type);
    }

    /// <summary>
    /// 最大まで補給する
    /// </summary>
    public void SetQuantityMax() {
      // Fills capacity greedily in the order of Soldiers. For example, with a capacity of 100 and
      // maximums of 60 and 70, the first entry gets 60, the second 40 and any later ones 0. The
      // hero is selected only when Available.
      var rest = MarchSoldierCapacity;
      foreach (var soldier in Soldiers) {
        soldier.SelectedQuantity = Math.Min(rest, soldier.MaxQuantity);
        rest -= soldier.SelectedQuantity;
      }
      foreach (var valiant in Valiants) {
        valiant.IsSelected = valiant.Availability == ValiantAvailability.Available;
      }
      UpdateMarchStatus();
    }

    /// <summary>
    /// Raises soldier types one at a time, highest tier first, until the payload covers the resource left on the
    /// destination.
    /// </summary>
    public void OptimizeQuantity() {
      // The check runs before each soldier, so the loop stops as soon as the payload covers the
      // resource. Each new quantity is computed from totals refreshed after the previous change.
      foreach (var soldier in Soldiers) {
        if (IsEnoughPayload()) {
          return;
        }
        soldier.SelectedQuantity = GetOptimizedQuantity(soldier);
        UpdateMarchStatus();
      }
    }

    /// <summary>
    /// Returns the quantity that would make the collection payload just cover the resource left. It
    /// keeps the current quantity when there is no instance or no resource.
    /// </summary>
    public long GetOptimizedQuantity(FieldMarchSoldierContentModel soldier) {
      if (soldier.Instance == null || RemainingResource == null) {
        return soldier.SelectedQuantity;
      }
      var troops = GetSelectedTroops();
      var rest = RemainingResource.Value - troops.GetPayload(true) - 1;
      // The -1 and +1 round the shortfall up. For example, with 1000 left, a payload of 300 and 50
      // per soldier: rest is 699, 699 / 50 truncates to 13, and 13 + 1 = 14 soldiers carry 700.
      return soldier.SelectedQuantity + (int)(rest / soldier.Instance.GetSinglePayload(troops.Valiant, true)) + 1;
    }

    private bool IsEnoughPayload() {
      // No resource counts as enough, so OptimizeQuantity changes nothing then.
      return RemainingResource == null || RemainingResource.Value <= Payload;
    }

    public async Task<JobMarch> MarchAsync() {
      var troops = GetSelectedTroops();
      // With no hero selected, the id passed is null.
      var valiantId = troops.Valiant == null ? (int?)null : troops.Valiant.Id;
      return (JobMarch)await _game.Field.MarchAsync(valiantId, troops.Soldiers.ToArray(), _destination.Position, Type);
    }
  }
}
