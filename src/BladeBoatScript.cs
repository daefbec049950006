/*
 * Spins a boat blade by playing one of two animator states at a chosen speed.
 */
using UnityEngine;

public class BladeBoatScript : MonoBehaviour
{
    public BladeBoatScript.direction dirRotate;
    public float speed = 1f;
    private Animator myAnimator;
    private string animLeft = "bladeBoatRotate";
    private string animRight = "bladeRotateRight";

    public enum direction
    {
        left,
        right
    }

    private void Awake()
    {
        this.myAnimator = base.GetComponent<Animator>();
        // The speed is set in Awake, before Start picks the state, so it scales whichever state
        // plays.
        this.myAnimator.speed = this.speed;
    }

    private void Start()
    {
        // left plays bladeBoatRotate; any other value plays bladeRotateRight.
        if (this.dirRotate == BladeBoatScript.direction.left)
        {
            this.myAnimator.Play(this.animLeft);
            return;
        }
        this.myAnimator.Play(this.animRight);
    }

    private void Update()
    {
    }
}
