/*
 * Shows a field boss's damage as a percentage popup. ShowDamageAsync brings the view to the front
 * and reads the model's Effect flags. From whether Critical is set, it picks both the font
 * material and the animator trigger. It returns a task that completes once the animator leaves the
 * state with that trigger's name, or once the object is disabled. FieldCellBossDamageContentModel
 * only carries the effect flags and the rate to show.
 */
using System;
using WelneLio.UI.Controls;
using WelneLio;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using System.Reactive.Linq;
using UniRx.Triggers;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    [DataContextType (typeof(FieldCellBossDamageContentModel))]
    public class FieldCellBossDamageContent : CommonView, IDataContextType
    {
        [SerializeField] private Animator _damageAnimator = default (Animator);
        [SerializeField] private Text _damageText = default (Text);
        [SerializeField] private UnityEngine.Material[] _fontMaterials = default (UnityEngine.Material[]);

        public FieldCellBossDamageContent ()
        {
        }

        Type IDataContextType.DataContextType {
            get { return typeof(FieldCellBossDamageContentModel); }
        }

        public FieldCellBossDamageContentModel ViewModel {
            get { return (FieldCellBossDamageContentModel)DataContext; }
        }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc => {
                if (ViewModel == null) {
                    return;
                }
            });

            if (ViewModel != null) {
            }
        }

        /// <summary>
        /// Index 0 is the normal material and index 1 the critical one, so _fontMaterials needs at
        /// least two entries.
        /// </summary>
        UnityEngine.Material NormalDamageMaterial {
            get { return _fontMaterials[0]; }
        }

        UnityEngine.Material CritialDamageMaterial {
            get { return _fontMaterials[1]; }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        public Task ShowDamageAsync(FieldCellBossDamageContentModel vm, CancellationToken ct)
        {
            // Moving to the last sibling draws this popup above the other children of its parent.
            transform.SetAsLastSibling();

            // Effect is tested as a bit flag, so a value that has Critical combined with other
            // flags still counts as critical.
            var isCriticalEffect = (vm.Effect & FieldBossAttackEffect.Critical) != 0;
            _damageText.material = isCriticalEffect ? CritialDamageMaterial : NormalDamageMaterial;
            // The rate is printed with default double formatting for the current culture and is
            // not rounded; 12.5 becomes "12.5%".
            _damageText.text = string.Format("{0}%", vm.DamageRate);

            var stateMachine = _damageAnimator.GetBehaviour<ObservableStateMachineTrigger>();
            // The trigger name is the enum member name, so the animator needs a trigger and a
            // state named "Critical" and one named "Normal".
            var triggerName = isCriticalEffect ? FieldBossAttackEffect.Critical.ToString() : FieldBossAttackEffect.Normal.ToString();
            _damageAnimator.SetTrigger(triggerName);

            // Only the exit of the state named like the trigger counts. Disabling the view also
            // ends the task, so callers are not left waiting when the object is hidden
            // mid-animation; ct cancels the wait.
            return Observable.Merge(stateMachine.OnStateExitAsObservable().Where(x => x.StateInfo.IsName(triggerName)).Select(_ => (Null)null), this.OnDisableAsObservable().Select(_ => (Null)null)).ToFirstTask(ct);
        }
    }

    public class FieldCellBossDamageContentModel
    {
        public FieldCellBossDamageContentModel (FieldBossAttackEffect effect, double damageRate)
        {
            Effect = effect;
            DamageRate = damageRate;
        }

        public FieldBossAttackEffect Effect { get; private set; }

        public double DamageRate { get; private set; }
    }
}
