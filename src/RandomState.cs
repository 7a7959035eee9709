using UnityEngine;

public class RandomState : StateMachineBehaviour {

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public string parameterName;
    public int RanadomNumber;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The upper bound is exclusive: RanadomNumber 3 gives 0, 1 or 2.
        animator.SetInteger(parameterName, Random.Range(0, RanadomNumber));
    }

}
