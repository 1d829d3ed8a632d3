/*
 * Animator state hook that calls the player's ShowAttack when the state exits.
 */
using UnityEngine;

public class AttackEvent : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        PlayerController.Inst.ShowAttack();
    }
}
