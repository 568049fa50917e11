/*
 * Sets the animator's "rate" float to a new Random.value between 0 and 1 each time this state or
 * its state machine is entered, so each entry gets its own value.
 */
namespace Belsavio {
    using UnityEngine;

    public class CityBuildingAnimationBehaviour : StateMachineBehaviour {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
            animator.SetFloat("rate", Random.value);
        }

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash) {
            animator.SetFloat("rate", Random.value);
        }
    }
}
