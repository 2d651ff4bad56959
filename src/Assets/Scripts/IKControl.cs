/*
 * Aims a humanoid with Unity's inverse kinematics. Each frame, Update picks hand targets from
 * shared shooting state and computes hand points; OnAnimatorIK then turns the head toward the
 * targets and pulls both hands onto those points. Players read StickManController's static targets
 * and shooting flag. Enemies read their own EnemyController's shooting flag but the static
 * EnemyController.rightTarget, so every enemy aims at the same target. Unity runs Update before
 * the animation IK pass, so the points are ready when the callback uses them.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class IKControl :MonoBehaviour
{

    protected Animator animator;

    public bool ikActive = false;
    private Vector3 rightHandPoint;
    private Vector3 leftHandPoint;
    private Transform rightTarget;
    private Transform leftTarget;
    /// <summary>
    /// Blend weight for both hand goals: 0 leaves the animation untouched and 1 snaps the hands
    /// fully to their points.
    /// </summary>
    public float ikWeight;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // Tag matching ignores case. Objects with any other tag keep their previous targets and
        // flag.
        if (transform.tag.ToLower() == "player")
        {
            if (StickManController.isShooting)
            {
                ikActive = true;
            }
            else
            {
                ikActive = false;
            }
            rightTarget = StickManController.rightTarget;
            leftTarget = StickManController.leftTarget;

        }
        else if (transform.tag.ToLower() == "enemy")
        {
            if (transform.GetComponent<EnemyController>().isShooting)
            {
                ikActive = true;
            }
            else
            {
                ikActive = false;
            }

            rightTarget = EnemyController.rightTarget;
            leftTarget = null;
        }


        if (rightTarget != null && leftTarget != null)
        { 
            rightHandPoint = new Vector3(rightTarget.position.x, rightTarget.position.y, rightTarget.position.z);
            leftHandPoint = new Vector3(leftTarget.position.x, leftTarget.position.y, leftTarget.position.z);
        }
        else if (rightTarget != null && leftTarget == null)
        {
            // With a single target, the hands are spread 2 units either side along world x and
            // raised 1 unit along the target's up. For example, a target at (5,0,0) with up
            // (0,1,0) gives a right hand at (7,1,0) and a left hand at (3,1,0).
            rightHandPoint = new Vector3(rightTarget.position.x, rightTarget.position.y, rightTarget.position.z) + Vector3.right * 2f;
            leftHandPoint = new Vector3(rightTarget.position.x, rightTarget.position.y, rightTarget.position.z) + Vector3.left * 2f;
            rightHandPoint = rightHandPoint + rightTarget.up * 1f;
            leftHandPoint = leftHandPoint + rightTarget.up * 1f;
        }
        else if (rightTarget == null && leftTarget != null)
        {
            rightHandPoint = new Vector3(leftTarget.position.x, leftTarget.position.y, leftTarget.position.z);
            leftHandPoint = new Vector3(leftTarget.position.x, leftTarget.position.y, leftTarget.position.z);
        }
    }

    void OnAnimatorIK()
    {
        if (animator)
        {

            if (ikActive)
            {
                if (rightTarget != null || leftTarget != null)
                {
                    animator.SetLookAtWeight(1f);
                }
                    

                if (rightTarget != null && leftTarget != null)
                {
                    // The look height is the character's own y, so the head turns horizontally
                    // toward the midpoint of the two targets instead of tilting.
                    animator.SetLookAtPosition(new Vector3((rightTarget.position.x + leftTarget.position.x) / 2, transform.position.y, (rightTarget.position.z + leftTarget.position.z) / 2));
                }
                else if (rightTarget != null && leftTarget == null)
                {
                    animator.SetLookAtPosition(new Vector3(rightTarget.position.x, transform.position.y, rightTarget.position.z));
                }
                else if (StickManController.rightTarget == null && leftTarget != null)
                {
                    animator.SetLookAtPosition(new Vector3(leftTarget.position.x, transform.position.y, leftTarget.position.z));
                }
                if (rightTarget != null || leftTarget != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.RightHand, ikWeight);
                    animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandPoint);

                    animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, ikWeight);
                    animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandPoint);
                }
            }

            else
            {
                // Zeroing the weights hands the limbs and head back to the plain animation while
                // not shooting.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
                animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 0);
                animator.SetLookAtWeight(0);
            }
        }
    }
}
