/*
 * Animator state hook that calls the player's ShowAttack as soon as the state is entered.
 */
using UnityEngine;

public class AttackEventStart : StateMachineBehaviour {
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        PlayerController.Inst.ShowAttack();

    }
}
