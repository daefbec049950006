/*
 * Turns the linked CrabeScript on while this renderer is visible to a camera and off when it is
 * not. A crab marked disabled is never switched back on.
 */
using UnityEngine;

public class BecomeVisibleScript : MonoBehaviour
{
    public CrabeScript crabeScript;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnBecameVisible()
    {
        if (this.crabeScript.disabled)
        {
            return;
        }
        this.crabeScript.enabled = true;
    }

    private void OnBecameInvisible()
    {
        this.crabeScript.enabled = false;
    }
}
