/*
 * Plays emergence and chat-pop animations shortly after the object becomes visible, and hide
 * animations as soon as it leaves view.
 */
using System.Collections;
using UnityEngine;

public class BenardVisibleScript : MonoBehaviour
{
    public Animator myAnimator;
    public Animator imageAnim;
    public float delai = 1f;

    private void Start()
    {
    }

    private void OnBecameVisible()
    {
        print("visible");
        // Stopping first keeps only the newest sequence: 3 seconds until Emergence, then 1 more
        // second until popChat.
        base.StopCoroutine("LateVisible");
        this.StartCoroutine("LateVisible");
    }

    private void OnBecameInvisible()
    {
        print("INVI");
        this.myAnimator.Play("Disappearance");
        this.imageAnim.Play("hideChat");
    }

    private IEnumerator LateVisible()
    {
        yield return new WaitForSeconds(3f);
        this.myAnimator.Play("Emergence");
        yield return new WaitForSeconds(1f);
        this.imageAnim.Play("popChat");
    }
}
