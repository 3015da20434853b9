using UnityEngine;
public class DestroyerAnimator : StateMachineBehaviour
{
	/// <summary>
	/// Entering the attached state only deactivates the object, so it can be re-enabled later.
	/// </summary>
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.SetActive(false);

    }
    // OnStateExit is called just after animator.currentState is left, and before animator.nextState enters the new state.
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
