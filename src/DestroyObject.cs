/*
 * Animator state behaviour with no overrides, so it adds no state callbacks.
 */
using UnityEngine;

public class DestroyObject : StateMachineBehaviour {

   
}
