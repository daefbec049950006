/*
 * Shows progress toward the next level of the bonus chosen by currBonus, using counts and levels
 * from GameSettingsScript. The text reads the count over levelUpRef at the current level minus
 * one. color[0] marks progress, color[1] together with upgradeAvailable marks an upgrade that is
 * ready, and color[2] with LanguageScript string 61 marks the top level. The bar redraws on Awake
 * and on each GameSettingsScript.OnValueChange while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderBonusScript : MonoBehaviour
{
    public enum bonus{
        fly, 
        tnt,
        nitro
    }

    public Text sliderText;
    public Image arrowProgress;
    public Image progressImg;
    public Slider mySlider;
	public GameObject upgradeAvailable;
    public Color[] color;
    /// <summary>
    /// Count for the selected bonus, used for both the text and the upgrade test.
    /// </summary>
    int startBonus;
    GameSettingsScript settings;
    SkinsSettingsScript skinsSettings;
    public bonus currBonus;
	
	void Awake ()
    {
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();

        CheckValue();
	}
	
	
	void OnEnable ()
    {
        GameSettingsScript.OnValueChange += CheckValue;
	}
	void OnDisable()
    {
        GameSettingsScript.OnValueChange -= CheckValue;
    }
	
	public void CheckValue()
	{
		// Defaults are set first so an upgrade or top-level state from an earlier call does not
		// linger.
		arrowProgress.color = color[0];
		progressImg.color = color[0];

		if(upgradeAvailable)
			upgradeAvailable.SetActive(false);

		if (currBonus == bonus.fly)
		{
			startBonus = settings.GetCurrentSeagull();
			// Levels start at 1, so level 1 reads levelUpRef[0]; at level 2 with 7 collected and
			// levelUpRef[1] equal to 10, the text is "7/10".
			sliderText.text = startBonus + "/" + settings.levelUpRef[settings.MyLevelSeagull-1];


			// Tested before the upgrade check, so a full bar at the top level shows the top-level
			// state rather than the upgrade state.
			if (settings.MyLevelSeagull >= BonusSettingsScript.maxLevel)
			{
				sliderText.text = LanguageScript.get_string(61).ToUpper();
				arrowProgress.color = color[2];
				progressImg.color = color[2];
			}
			else if (startBonus >= settings.levelUpRef[settings.MyLevelSeagull-1])
			{
				ActivateUpgrade();
			}

			// maxValue is set before value because Slider clamps value to its range; the reverse
			// order could cut the value to the old maximum.
			mySlider.maxValue = settings.levelUpRef[settings.MyLevelSeagull-1];
			mySlider.value = settings.GetCurrentSeagull();
		}
		else if (currBonus == bonus.tnt)
		{
			startBonus = settings.GetCurrentTNT();
			sliderText.text = startBonus + "/" + settings.levelUpRef[settings.MyLevelTNT - 1];


			if (settings.MyLevelTNT >= BonusSettingsScript.maxLevel)
			{
				sliderText.text = LanguageScript.get_string(61).ToUpper();
				arrowProgress.color = color[2];
				progressImg.color = color[2];
			}
			else if (startBonus >= settings.levelUpRef[settings.MyLevelTNT - 1])
			{
				ActivateUpgrade();
			}
			mySlider.maxValue = settings.levelUpRef[settings.MyLevelTNT - 1];
			mySlider.value = settings.GetCurrentTNT();
		}
		else if (currBonus == bonus.nitro)
		{
			startBonus = settings.GetCurrentNitro();
			sliderText.text = startBonus + "/" + settings.levelUpRef[settings.MyLevelNitro - 1];


			if (settings.MyLevelNitro >= BonusSettingsScript.maxLevel)
			{
				sliderText.text = LanguageScript.get_string(61).ToUpper();
				arrowProgress.color = color[2];
				progressImg.color = color[2];
			}
			else if (startBonus >= settings.levelUpRef[settings.MyLevelNitro - 1])
			{
				ActivateUpgrade();
			}

			mySlider.maxValue = settings.levelUpRef[settings.MyLevelNitro - 1];
			mySlider.value = settings.GetCurrentNitro();
		}

	}

	/// <summary>
	/// Marks the bar as ready to level up; the next CheckValue resets these colors before testing
	/// again.
	/// </summary>
	void ActivateUpgrade()
	{
		if(upgradeAvailable)
			upgradeAvailable.SetActive(true);

		arrowProgress.color = color[1];
		progressImg.color = color[1];
	}
	
}
