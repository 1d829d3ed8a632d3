/*
 * Animator state hook: entering the state makes the player singleton run BowAttack.
 */
using UnityEngine;

public class Arrow : StateMachineBehaviour {
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        PlayerController.Inst.BowAttack();

    }

   
}
