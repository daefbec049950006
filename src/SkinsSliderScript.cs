/*
 * Shows how many cards of currSkin the player holds, both as "n/10" and as the slider value. It
 * reads the count on Awake and again on every SkinsSettingsScript.OnValueChange while the object
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinsSliderScript : MonoBehaviour
{		
	public Text sliderText;
	public SkinsSettingsScript.Skins currSkin;
	public Slider mySlider;
	public Color[] color;
	int startBonus;
	GameSettingsScript settings;
	SkinsSettingsScript skinsSettings;
	
	void Start () 
	{
		
	}
	
	void Awake ()
	{
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
		// Awake runs before OnEnable subscribes, so the first value is drawn here.
		CheckValue();
	}
	
	
	void OnEnable ()
	{
		SkinsSettingsScript.OnValueChange += CheckValue;
	}
	void OnDisable()
	{
		SkinsSettingsScript.OnValueChange -= CheckValue;
	}

	
	
	
	public void CheckValue()
	{
		int cardCount = skinsSettings.GetValueSkins(currSkin);
		sliderText.text = cardCount + "/10";
		mySlider.value = cardCount;
	}
}
