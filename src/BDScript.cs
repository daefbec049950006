/*
 * Plays a timed sequence of panels, then hands control back to the tutorial. ShowBD waits
 * betweenT[pos], hides every panel, shows the next one and restarts itself until pos reaches 8.
 * Skip stops that chain and jumps straight to plans[8]. Both endings call panelTuto.NextStep,
 * start the music, clear the static isPlaying flag and deactivate this object.
 */
using System.Collections;
using UnityEngine;

public class BDScript : MonoBehaviour
{
    public GameObject[] plans;
    public GameObject skipButton;
    public float[] betweenT;
    public AudioSource music;
    public PanelTutoScript panelTuto;
    public static bool isPlaying = false;
    private int pos;

    private void Start()
    {
        this.StartCoroutine("ShowBD");
        BDScript.isPlaying = true;
    }

    private void Update()
    {
    }

    public void ShowButtonSkip()
    {
        this.skipButton.SetActive(true);
        // Stopping first restarts the 3-second hide timer, so repeated taps keep the button
        // visible.
        base.StopCoroutine("HideSkip");
        this.StartCoroutine("HideSkip");
    }

    private IEnumerator HideSkip()
    {
        yield return new WaitForSeconds(3f);
        this.skipButton.SetActive(false);
    }

    public void Skip()
    {
        base.StopCoroutine("HideSkip");
        base.StopCoroutine("ShowBD");
        this.panelTuto.NextStep();
        BDScript.isPlaying = false;
        this.music.Play();
        this.plans[8].SetActive(true);
        base.gameObject.SetActive(false);
    }

    private IEnumerator ShowBD()
    {
        yield return new WaitForSeconds(this.betweenT[this.pos]);
        this.HideAll();
        // pos starts at 0, so the first wait uses betweenT[0] and shows plans[1]. plans needs at
        // least 9 entries and betweenT at least 8.
        this.plans[this.pos + 1].SetActive(true);
        this.pos++;
        if (this.pos < 8)
        {
            this.StartCoroutine("ShowBD");
        }
        else
        {
            BDScript.isPlaying = false;
            this.panelTuto.NextStep();
            this.music.Play();
            base.gameObject.SetActive(false);
        }
    }

    private void HideAll()
    {
        foreach (GameObject plan in this.plans)
        {
            plan.SetActive(false);
        }
    }
}
