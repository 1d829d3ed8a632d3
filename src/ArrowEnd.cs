/*
 * Animator state hook: entering the state calls the player singleton's CorouBowAttack.
 */
using UnityEngine;

public class ArrowEnd : StateMachineBehaviour {

   
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        PlayerController.Inst.CorouBowAttack();
    }

   
    
}
