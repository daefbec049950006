/*
 * Fills a UI text with a localized advice line picked by myAdvice, then sizes its box to the text
 * length.
 */
using UnityEngine;
using UnityEngine.UI;

public class BernardScript : MonoBehaviour
{
    public Text valueText;
    public BernardScript.advice myAdvice;

    public enum advice
    {
        hello,
        tutoplane,
        tutotnt,
        tutonitro,
        twice,
        monster,
        wall,
        done
    }

    private void Awake()
    {
        // Any value outside the eight checked ones leaves the text empty, so the box width becomes
        // 0.
        string text = string.Empty;
        if (this.myAdvice == BernardScript.advice.twice)
        {
            // The string ids don't follow enum order. tutoplane, tutotnt and tutonitro use 109 to
            // 111; the other values use 102 to 106.
            text = LanguageScript.get_string(102);
        }
        else if (this.myAdvice == BernardScript.advice.monster)
        {
            text = LanguageScript.get_string(103);
        }
        else if (this.myAdvice == BernardScript.advice.tutoplane)
        {
            text = LanguageScript.get_string(109);
        }
        else if (this.myAdvice == BernardScript.advice.tutotnt)
        {
            text = LanguageScript.get_string(110);
        }
        else if (this.myAdvice == BernardScript.advice.tutonitro)
        {
            text = LanguageScript.get_string(111);
        }
        else if (this.myAdvice == BernardScript.advice.wall)
        {
            text = LanguageScript.get_string(104);
        }
        else if (this.myAdvice == BernardScript.advice.done)
        {
            text = LanguageScript.get_string(105);
        }
        else if (this.myAdvice == BernardScript.advice.hello)
        {
            text = LanguageScript.get_string(106);
        }
        this.valueText.text = text;
        // Width is 34 units per character at a fixed height of 123. Example: a 20-character line
        // gives a 680 × 123 box.
        this.valueText.rectTransform.sizeDelta = new Vector2(text.Length * 34, 123f);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
